/*
 * Hosts a tab strip of comment editors of several kinds, each added by a fluent Add* method that
 * builds a TabPage and one child control whose names are a resource prefix joined with a
 * caller-supplied identifier. The Get* and Set* methods find the page by that identifier, checking
 * hidden pages in _pagesById first and then the visible pages, and find the child by its prefixed
 * name before casting it to the kind they expect. Editor change events pass through
 * DescriptionOnChanged, which forwards to TextChangedCallback and adds or strips a " !" marker on
 * the tab title depending on whether the tab holds text. The maximize button moves or copies the
 * pages into a dialog and then replaces every visible page with the pages the dialog returns. The
 * load button writes a stored comment into the selected tab's editors and then raises Saved.
 */
namespace App.Billing
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Windows.Forms;

    using DevExpress.XtraEditors;
    using DevExpress.XtraRichEdit;

    using LIS.Express.Controls;
    using LIS.Express.Controls.Comments;
    using LIS.Properties;

    using MIVITIX.Core.BusinessLogic.Utils;
    using MIVITIX.Core.DataTransferObjects;
    using MIVITIX.Core.Domain.Data.Entities;
    using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
    using MIVITIX.Core.Domain.Data.EntityFramework.Services;
    using MIVITIX.LIS.Environment;
    using MIVITIX.LIS.Logging.NLog;

    internal partial class CommentTabControl : XtraUserControl
    {
        /// <summary>
        /// Marker added to a tab title while the tab has content, e.g. "Notes" becomes "Notes !".
        /// UpdateActiveState appends it only if the title does not already end with it, and
        /// UpdateInactiveState removes it only when it is the trailing text.
        /// </summary>
        private const string TAB_TITLE_SUFIX = " !";

        /// <summary>
        /// Backing delegate for the Saved event. BtnLoadClick invokes it after it has found an
        /// active stored comment.
        /// </summary>
        private Action       _savedCallback;
        /// <summary>
        /// Panel passed to the latest AddEditorTab or AddNamedEditorTab call. Each call overwrites
        /// it, so Dispose unsubscribes and disposes only that last panel.
        /// </summary>
        private CommentsPanel _ctrlCommentTabPage;
        /// <summary>
        /// True while BtnMaximizeButtonClick moves pages in bulk, so that
        /// TcComments_SelectedIndexChanged skips the button-state update for the index changes this
        /// causes.
        /// </summary>
        private bool         _designing;
        /// <summary>
        /// Raised by DescriptionOnChanged with the original sender and args before the tab marker
        /// is updated, for every editor wired to that handler.
        /// </summary>
        public Action<object, EventArgs> TextChangedCallback;
        /// <summary>
        /// Raised by DescriptionKeyUp, which is wired both to KeyUp events and to the CommentEditor
        /// EditorKeyDown event, so for editors it fires on key-down.
        /// </summary>
        public Action<object, EventArgs> KeyUpCallback;

        private IContainer components;
        private PanelControl panelButtons;
        private PanelControl panelComments;
        private SimpleButton btnMaximizeButton;
        private SimpleButton btnLoad;
        private TabControl tcComments;

        /// <summary>
        /// Pages hidden by SetTabVisible(false), keyed by the identifier used in their names. Every
        /// lookup checks this first, so hidden pages can still be read and written while they are
        /// off the strip.
        /// </summary>
        private readonly Dictionary<string, TabPage> _pagesById = new Dictionary<string, TabPage>();

    #region Properties

        public event Action Saved
        {
            add
            {
                // Lock-free add: take a snapshot, build the combined delegate, and publish it only
                // if the field still holds the snapshot. If another thread changed it meanwhile,
                // CompareExchange returns the new value and the loop retries with it, so no
                // concurrent subscription is lost.
                var currentHandler = _savedCallback;
                Action snapshot;
                do
                {
                    snapshot = currentHandler;
                    var updatedHandler = (Action)Delegate.Combine(snapshot, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref _savedCallback, updatedHandler, snapshot);
                } while (currentHandler != snapshot);
            }
            remove
            {
                var currentHandler = _savedCallback;
                Action snapshot;
                do
                {
                    snapshot = currentHandler;
                    // Delegate.Remove drops the last matching occurrence of value. It leaves the
                    // list unchanged if value is absent and yields null when the last handler
                    // goes. The retry loop is the same as for add.
                    var updatedHandler = (Action)Delegate.Remove(snapshot, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref _savedCallback, updatedHandler, snapshot);
                } while (currentHandler != snapshot);
            }
        }

        /// <summary>
        /// Passes straight through to the inner TabControl, so indices count only visible pages and
        /// not those held in _pagesById.
        /// </summary>
        public int SelectedTabIndex
        {
            get => tcComments.SelectedIndex;
            set => tcComments.SelectedIndex = value;
        }

        /// <summary>
        /// The default matches InitializeComponent, which sets tcComments.Multiline to true.
        /// </summary>
        [Category("Appearance"), DefaultValue(true)]
        public bool MultilineTabs
        {
            get => tcComments.Multiline;
            set => tcComments.Multiline = value;
        }

        #endregion Properties

        #region Constructor/Dispose

        public CommentTabControl()
        {
            InitializeComponent();
            // Starts with no pages, so that only the Add* methods populate the strip.
            tcComments.TabPages.Clear();
            // Both buttons dock to the bottom of panelButtons, and docking is laid out in reverse
            // z-order. Bringing btnLoad to the front and sending the maximize button to the back
            // puts the maximize button at the very bottom with btnLoad above it.
            btnLoad.BringToFront();
            btnMaximizeButton.SendToBack();
        }

        #endregion Constructor/Dispose

        #region public (interface) methods

        /// <summary>
        /// Disables all the comment buttons.
        /// </summary>
        public void DisableActions(bool finalized = false)
        {
            // Only the two buttons are disabled, and finalized is not read.
            // UpdateSyringeCommentButtonState sets both buttons again whenever the selected tab
            // changes or SetTabEnabled runs, so it can turn them back on.
            btnMaximizeButton.Enabled = false;
            btnLoad.Enabled = false;
        }

        #region Add Comments

        /// <summary>
        /// Adds a comments panel to this control.
        /// </summary>
        /// <param name="panel">The comments panel.</param>
        /// <param name="tabTitle">The title that will be shown at the header of this tab control.</param>
        public CommentTabControl AddEditorTab(CommentsPanel panel, string tabTitle = null)
        {
            // Every tab built here gets the same fixed resource name, not a prefix plus
            // identifier. OnCommentsCollectionChanged looks pages up by that fixed name, so with
            // several such tabs it only ever updates the first visible one.
            var tab = new TabPage
            {
                Name = ResourceStrings.GetString2(385702),
                Text = tabTitle ?? Resources.InternalComments
            };

            // The marker of this tab follows whether the panel's CommentList has entries. The
            // handler is removed in Dispose only for the panel kept in _ctrlCommentTabPage.
            panel.CollectionChanged += OnCommentsCollectionChanged;
            panel.Dock = DockStyle.Fill;

            tab.Controls.Add(panel);
            tcComments.TabPages.Add(tab);
            _ctrlCommentTabPage = panel;

            return this;
        }

        /// <summary>
        /// Uses the same fixed tab name as AddEditorTab but wires no events, so edits in this
        /// control do not change the marker or raise the callbacks. HaveTabPageSomeText reads it
        /// through HasData.
        /// </summary>
        internal CommentTabControl AddTabFromControl(InternalCommentsControl ctrlCommentTabPage, string tabTitle = null)
        {
            var tab = new TabPage
            {
                Name = ResourceStrings.GetString2(385702),
                Text = tabTitle ?? Resources.InternalComments
            };
            ctrlCommentTabPage.Dock = DockStyle.Fill;
            tab.Controls.Add(ctrlCommentTabPage);

            tcComments.TabPages.Add(tab);

            return this;
        }

        /// <summary>
        /// Named with the prefix plus guid, so the guid-based getters and setters can find this
        /// tab. Unlike AddEditorTab it does not subscribe to CollectionChanged, so the marker is
        /// not tied to the panel's comment list.
        /// </summary>
        public CommentTabControl AddNamedEditorTab(CommentsPanel panel, string tabTitle, string guid)
        {
            var tab = new TabPage
            {
                Name = ResourceStrings.GetString2(385741) + guid,
                Text = tabTitle ?? Resources.InternalComments
            };

            panel.Dock = DockStyle.Fill;
            tab.Controls.Add(panel);
            tcComments.TabPages.Add(tab);
            _ctrlCommentTabPage = panel;

            return this;
        }

        /// <summary>
        /// Ignores sender and finds the fixed-name tab among the visible pages, so a tab hidden
        /// through _pagesById is skipped and the method returns early.
        /// </summary>
        private void OnCommentsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            var tab = tcComments.Controls.OfType<TabPage>().FirstOrDefault(t => t.Name == ResourceStrings.GetString2(385702));
            if (tab == null)
            {
                return;
            }

            CommentsPanel panel = null;
            // There is no break, so if the page holds several CommentsPanel children the last one
            // decides the marker.
            foreach (Control control in tab.Controls)
            {
                if (control is CommentsPanel found)
                {
                    panel = found;
                }
            }

            if (panel == null)
            {
                return;
            }

            if (panel.CommentList.Any())
            {
                UpdateActiveState(tab);
                return;
            }

            UpdateInactiveState(tab);
        }

        /// <summary>
        /// Page and editor names use the property name that StringHelpers.GetLambdaName extracts
        /// from the expression. TEntity only types the expression and no entity instance is read.
        /// The resulting CommentEditor pairs with SetRichText and GetRichTextContent.
        /// </summary>
        public CommentTabControl AddEntityPropertyTab<TEntity>(
            Expression<Func<TEntity, string>> permanentProperty,
            string tabTitle,
            string tabToolTip = "")
            where TEntity : LISEntity
        {
            var tab = new TabPage
            {
                Text = tabTitle,
                Name = ResourceStrings.GetString2(385741) + StringHelpers.GetLambdaName(permanentProperty),
                ToolTipText = tabToolTip
            };

            // Toolbars are hidden. Content changes drive the marker through DescriptionOnChanged,
            // and key events are forwarded to KeyUpCallback.
            var editor = new CommentEditor();
            editor.ToolbarsVisible = false;
            editor.Name = ResourceStrings.GetString2(385750) + StringHelpers.GetLambdaName(permanentProperty);
            editor.Dock = DockStyle.Fill;
            editor.ContentChanged += DescriptionOnChanged;
            editor.EditorKeyDown += DescriptionKeyUp;

            tab.Controls.Add(editor);
            tcComments.TabPages.Add(tab);
            return this;
        }

        /// <summary>
        /// Holds an ExpressPlainCommentPanel, which is the type GetPlainText and SetPlainText cast
        /// to. Its standard TextChanged sender is not a CommentEditor or RichEditControl, so
        /// DescriptionOnChanged only raises the callback for it.
        /// </summary>
        public CommentTabControl AddEntityCommentTab<TEntity>(
            Expression<Func<TEntity, string>> permanentProperty,
            string tabTitle,
            string tabToolTip = "")
            where TEntity : LISEntity
        {
            var tab = new TabPage
            {
                Text = tabTitle,
                Name = ResourceStrings.GetString2(385741) + StringHelpers.GetLambdaName(permanentProperty),
                ToolTipText = tabToolTip
            };

            var cmt = new ExpressPlainCommentPanel
            {
                Name = ResourceStrings.GetString2(385750) + StringHelpers.GetLambdaName(permanentProperty),
                Dock = DockStyle.Fill
            };
            cmt.TextChanged += DescriptionOnChanged;
            cmt.KeyUp += DescriptionKeyUp;

            tab.Controls.Add(cmt);
            tcComments.TabPages.Add(tab);
            return this;
        }

        /// <summary>
        /// Despite its name, this builds a CommentEditor, so it pairs with SetRichText,
        /// GetRichTextContent and SetRichTextByType. The cast in GetPlainText expects
        /// ExpressPlainCommentPanel and does not match it.
        /// </summary>
        public CommentTabControl AddPlainCommentTab(
            string tabName,
            string tabTitle,
            string tabToolTip = "")
        {
            var tab = new TabPage
            {
                Text = tabTitle,
                Name = ResourceStrings.GetString2(385741) + tabName,
                ToolTipText = tabToolTip
            };

            var ctrl = new CommentEditor();
            ctrl.ToolbarsVisible = false;
            ctrl.Name = ResourceStrings.GetString2(385750) + tabName;
            ctrl.Dock = DockStyle.Fill;
            ctrl.ContentChanged += DescriptionOnChanged;
            ctrl.EditorKeyDown += DescriptionKeyUp;

            tab.Controls.Add(ctrl);
            tcComments.TabPages.Add(tab);
            return this;
        }

        /// <summary>
        /// Builds a CommentTabPageComposite, the type read by GetMainComment2 and written by
        /// SetUpperAndMainComments. Its RichEditControl events are matched back to this tab in
        /// DescriptionOnChanged.
        /// </summary>
        public CommentTabControl AddCompositeCommentTab(
            string tabName,
            string tabTitle,
            string tabToolTip = "")
        {
            var tab = new TabPage
            {
                Text = tabTitle,
                Name = ResourceStrings.GetString2(385741) + tabName,
                ToolTipText = tabToolTip
            };

            var ctrl = new CommentTabPageComposite
            {
                Name = ResourceStrings.GetString2(385750) + tabName,
                Dock = DockStyle.Fill
            };
            ctrl.TextChangedEvent += DescriptionOnChanged;
            ctrl.KeyUpEvent += DescriptionKeyUp;

            tab.Controls.Add(ctrl);
            tcComments.TabPages.Add(tab);
            return this;
        }

        /// <summary>
        /// Only key events are wired, so typing here neither raises TextChangedCallback nor moves
        /// the marker. Values are set and read through SetUpperAndBottomComments and
        /// GetUpperAndBottomComments.
        /// </summary>
        public CommentTabControl AddMultipleCommentTab(
            string tabName,
            string tabTitle,
            string tabToolTip = "")
        {
            var tab = new TabPage
            {
                Text = tabTitle,
                Name = ResourceStrings.GetString2(385741) + tabName,
                ToolTipText = tabToolTip
            };

            var ctrl = new CommentTabPageMultiple
            {
                Name = ResourceStrings.GetString2(385750) + tabName,
                Dock = DockStyle.Fill
            };
            ctrl.KeyUpEvent += DescriptionKeyUp;

            tab.Controls.Add(ctrl);
            tcComments.TabPages.Add(tab);
            return this;
        }

        public CommentTabControl AddDtoCommentTab<TEntity>(
            Expression<Func<TEntity, string>> permanentProperty,
            string tabTitle,
            string plainTextCaption,
            string tabToolTip = "")
            where TEntity : LISDTO
        {
            // Computed once and reused for both the page name and the control name, so the
            // guid-based methods can find them by this property name.
            var propertyName = StringHelpers.GetLambdaName(permanentProperty);
            var tab = new TabPage
            {
                Text = tabTitle,
                Name = ResourceStrings.GetString2(385741) + propertyName,
                ToolTipText = tabToolTip
            };

            var multipleComment = new CommentTabPageMultiple
            {
                Name = ResourceStrings.GetString2(385750) + propertyName,
                Dock = DockStyle.Fill
            };

            multipleComment.SetCaptionPlainTextHeader(plainTextCaption);
            // TextChangedCallback fires for this control, but DescriptionOnChanged only maps
            // CommentEditor and CommentTabPageComposite children back to a tab, so the marker of
            // this page is not changed there.
            multipleComment.TextChangedEvent += DescriptionOnChanged;
            multipleComment.KeyUpEvent += DescriptionKeyUp;

            tab.Controls.Add(multipleComment);
            tcComments.TabPages.Add(tab);
            return this;
        }

        /// <summary>
        /// Adds a tab holding a single comment editor and returns the editor.
        /// </summary>
        public CommentEditor AddRichTextTab(
            string tabTitle,
            string tabName,
            bool largeFont = false)
        {
            // Unlike the other Add* methods, the page and editor names come from string.Format
            // with resource format strings, so whether the guid-based lookups reach this tab
            // depends on those strings. The editor itself is returned for direct access.
            var tab = new TabPage
            {
                Text = tabTitle,
                Name = string.Format(ResourceStrings.GetString2(385757), tabName)
            };

            var ctrl = new CommentEditor
            {
                Name = string.Format(ResourceStrings.GetString2(385772), tabName),
                Dock = DockStyle.Fill
            };
            if (largeFont)
            {
                // Only when requested, the editor font is replaced with a 10-point regular face of
                // the family named in resources.
                ctrl.Font = new System.Drawing.Font(ResourceStrings.GetString2(202076), 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            }
            ctrl.ContentChanged += DescriptionOnChanged;
            ctrl.EditorKeyDown += DescriptionKeyUp;
            ctrl.ToolbarsVisible = false;

            tab.Controls.Add(ctrl);
            tcComments.TabPages.Add(tab);
            return ctrl;
        }

        /// <summary>
        /// The caller builds the editors and keeps their names and docking. This method only hides
        /// toolbars, wires events and adds them. SetRichTextByType reaches them by tab identifier
        /// and control identifier separately.
        /// </summary>
        public void AddRichTextGroupTab(string tabTitle, string tabName, List<CommentEditor> editors)
        {
            var tab = new TabPage
            {
                Text = tabTitle,
                Name = string.Format(ResourceStrings.GetString2(385757), tabName)
            };

            foreach (var editor in editors)
            {
                editor.ToolbarsVisible = false;
                editor.ContentChanged += DescriptionOnChanged;
                editor.EditorKeyDown += DescriptionKeyUp;
                tab.Controls.Add(editor);
                // Each newly added editor is moved to the front of the z-order, so z-order runs
                // opposite to list order. Because docking is applied from the back, with top
                // docking the first editor in the list ends up topmost.
                tab.Controls.SetChildIndex(editor, 0);
            }

            tcComments.TabPages.Add(tab);
        }

        /// <summary>
        /// Same layout as the editor overload but for CommentTextBox, wired through the standard
        /// TextChanged and KeyUp events. DescriptionOnChanged only raises the callback for these,
        /// since the sender is neither a CommentEditor nor a RichEditControl.
        /// </summary>
        public void AddRichTextGroupTab(string tabTitle, string tabName, List<CommentTextBox> textBoxes)
        {
            var tab = new TabPage
            {
                Text = tabTitle,
                Name = string.Format(ResourceStrings.GetString2(385757), tabName)
            };

            foreach (var textBox in textBoxes)
            {
                textBox.TextChanged += DescriptionOnChanged;
                textBox.KeyUp += DescriptionKeyUp;
                tab.Controls.Add(textBox);
                tab.Controls.SetChildIndex(textBox, 0);
            }

            tcComments.TabPages.Add(tab);
        }

    #endregion Add Comments

    #region Get Comments

        /// <summary>
        /// Gets the content of the Comment control.
        /// </summary>
        public string GetRichTextContent(string guid)
        {
            // Any failure returns the empty string after showing a message and logging. A missing
            // page causes a NullReferenceException, a missing child gives a null cast and then a
            // NullReferenceException on HtmlContent, and a child of another type causes an
            // InvalidCastException.
            var returnString = string.Empty;
            try
            {
                returnString = ((CommentEditor)FindTabPage(guid).Controls[ResourceStrings.GetString2(385750) + guid]).HtmlContent;
            }
            catch (Exception ex)
            {
                MessageDialogs.ShowMessage(() => Resources.FieldDoesNotExistsOnEntity, ReviewStage.Submitted, MessageBoxButtons.OK, "", ParentForm, guid);
                LISLogger.WriteErrorLog(ex);
            }
            return returnString;
        }

        public string GetPlainText(string guid)
        {
            // Has no try/catch, so unlike the sibling getters a missing page, a missing child or
            // the wrong control type throws to the caller.
            return ((ExpressPlainCommentPanel)FindTabPage(guid).Controls[ResourceStrings.GetString2(385750) + guid]).PlainText;
        }

        /// <summary>
        /// Reads only the main part of a composite tab. The upper part is not returned.
        /// </summary>
        public string GetMainComment2(string guid)
        {
            var returnString = string.Empty;
            try
            {
                returnString =
                    ((CommentTabPageComposite)FindTabPage(guid).Controls[ResourceStrings.GetString2(385750) + guid])
                    .GetMainComment();
            }
            catch (Exception ex)
            {
                MessageDialogs.ShowMessage(() => Resources.FieldDoesNotExistsOnEntity, ReviewStage.Submitted, MessageBoxButtons.OK, "", ParentForm, guid);
                LISLogger.WriteErrorLog(ex);
            }
            return returnString;
        }

        /// <summary>
        /// Gets the contents of the two Comment controls.
        /// </summary>
        public (string plainTextUpper, string plainTextLower) GetUpperAndBottomComments(string guid)
        {
            // Both start empty. If the upper read succeeds and the bottom read throws, the tuple
            // carries the upper text with an empty bottom.
            var upperComment = string.Empty;
            var bottomComment = string.Empty;
            try
            {
                var uctl =
                    ((CommentTabPageMultiple)FindTabPage(guid).Controls[ResourceStrings.GetString2(385750) + guid]);
                upperComment = uctl.GetUpperComment();
                bottomComment = uctl.GetBottomComment();
            }
            catch (Exception ex)
            {
                MessageDialogs.ShowMessage(() => Resources.FieldDoesNotExistsOnEntity, ReviewStage.Submitted, MessageBoxButtons.OK, "", ParentForm, guid);
                LISLogger.WriteErrorLog(ex);
            }

            return (upperComment, bottomComment);
        }

    #endregion Get Comments

    #region Set Comments

        /// <summary>
        /// Sets the rich-text comment of a tab.
        /// </summary>
        public void SetRichText(string guid, string rtfContent)
        {
            // The page lookup below repeats FindTabPage inline. An unknown guid returns silently
            // here, while the getters report it through the message dialog.
            try
            {
                TabPage ctrlTabPage;
                if (_pagesById.ContainsKey(guid))
                {
                    ctrlTabPage = _pagesById[guid];
                }
                else
                {
                    ctrlTabPage = (TabPage)tcComments.Controls[ResourceStrings.GetString2(385741) + guid];
                }
                if (ctrlTabPage == null) return;

                ((CommentEditor)ctrlTabPage.Controls[ResourceStrings.GetString2(385750) + guid]).HtmlContent = WinFormsHelpers.NormalizeToHtml(rtfContent);

                // The marker follows the raw argument, not the normalized HTML.
                // UpdateInactiveState also checks the page's CommentEditor contents before it
                // drops the marker.
                if (string.IsNullOrEmpty(rtfContent))
                {
                    UpdateInactiveState(ctrlTabPage);
                }
                else
                {
                    UpdateActiveState(ctrlTabPage);
                }
            }
            catch (Exception ex)
            {
                MessageDialogs.ShowMessage(() => Resources.FieldDoesNotExistsOnEntity, ReviewStage.Submitted, MessageBoxButtons.OK, "", ParentForm, guid);
                LISLogger.WriteErrorLog(ex);
            }
        }

        /// <summary>
        /// Has no try/catch, so a missing child or a child of the wrong type throws to the caller.
        /// The value is assigned unchanged, without HTML normalization, despite the parameter name.
        /// </summary>
        public void SetPlainText(string guid, string rtfContent)
        {
            TabPage tabPage;
            if (_pagesById.ContainsKey(guid))
            {
                tabPage = _pagesById[guid];
            }
            else
            {
                tabPage = (TabPage)tcComments.Controls[ResourceStrings.GetString2(385741) + guid];
            }
            if (tabPage == null) return;

            ((ExpressPlainCommentPanel)tabPage.Controls[ResourceStrings.GetString2(385750) + guid]).PlainText = rtfContent;

            if (string.IsNullOrEmpty(rtfContent))
            {
                UpdateInactiveState(tabPage);
                return;
            }

            UpdateActiveState(tabPage);
        }

        public void SetUpperAndMainComments(string guid, string content, string contentFooter)
        {
            try
            {
                TabPage ctrlTabPage;
                if (_pagesById.ContainsKey(guid))
                {
                    ctrlTabPage = _pagesById[guid];
                }
                else
                {
                    ctrlTabPage = (TabPage)tcComments.Controls[ResourceStrings.GetString2(385741) + guid];
                }
                if (ctrlTabPage == null) return;

                var cmp = ((CommentTabPageComposite)ctrlTabPage.Controls[ResourceStrings.GetString2(385750) + guid]);

                // Empty or null input becomes string.Empty instead of passing through
                // NormalizeToHtml.
                var strUpperComment = !string.IsNullOrEmpty(content) ? WinFormsHelpers.NormalizeToHtml(content) : string.Empty;
                var strMainComment = !string.IsNullOrEmpty(contentFooter) ? WinFormsHelpers.NormalizeToHtml(contentFooter) : string.Empty;

                cmp.SetUpperComment(strUpperComment);
                cmp.SetMainComment(strMainComment);

                // Only the main comment decides the marker. For example ("upper", "") clears it,
                // because UpdateInactiveState looks only for CommentEditor children and the
                // composite is not one.
                if (string.IsNullOrEmpty(contentFooter))
                {
                    UpdateInactiveState(ctrlTabPage);
                }
                else
                {
                    UpdateActiveState(ctrlTabPage);
                }
            }
            catch (Exception ex)
            {
                MessageDialogs.ShowMessage(() => Resources.FieldDoesNotExistsOnEntity, ReviewStage.Submitted, MessageBoxButtons.OK, "", ParentForm, guid);
                LISLogger.WriteErrorLog(ex);
            }
        }

        /// <summary>
        /// Sets the contents of the two Comment controls.
        /// </summary>
        public void SetUpperAndBottomComments(string guid, string content, string contentFooter)
        {
            try
            {
                TabPage ctrlTabPage;
                if (_pagesById.ContainsKey(guid))
                {
                    ctrlTabPage = _pagesById[guid];
                }
                else
                {
                    ctrlTabPage = (TabPage)tcComments.Controls[ResourceStrings.GetString2(385741) + guid];
                }
                if (ctrlTabPage == null) return;

                var uctl = ((CommentTabPageMultiple)ctrlTabPage.Controls[ResourceStrings.GetString2(385750) + guid]);
                // The upper text is normalized to HTML but the bottom text is passed raw.
                var strUpperComment = !string.IsNullOrEmpty(content) ? WinFormsHelpers.NormalizeToHtml(content) : string.Empty;
                uctl.SetUpperComment(strUpperComment);
                uctl.SetBottomComment(contentFooter);

                // Either part being non-empty marks the tab: ("", "note") gives "Title !", and
                // only ("", "") removes the marker.
                if (!string.IsNullOrEmpty(content) || !string.IsNullOrEmpty(contentFooter))
                {
                    UpdateActiveState(ctrlTabPage);
                }
                else
                {
                    UpdateInactiveState(ctrlTabPage);
                }
            }
            catch (Exception ex)
            {
                MessageDialogs.ShowMessage(() => Resources.FieldDoesNotExistsOnEntity, ReviewStage.Submitted, MessageBoxButtons.OK, "", ParentForm, guid);
                LISLogger.WriteErrorLog(ex);
            }
        }

        /// <summary>
        /// The tab and the editor inside it have separate identifiers, for the group tabs built by
        /// AddRichTextGroupTab. The marker is updated before the content is written.
        /// </summary>
        public void SetRichTextByType(string tabGuid, string controlGuid, string rtfContent)
        {
            try
            {
                TabPage ctrlTabPage;
                if (_pagesById.ContainsKey(tabGuid))
                {
                    ctrlTabPage = _pagesById[tabGuid];
                }
                else
                {
                    ctrlTabPage = (TabPage)tcComments.Controls[ResourceStrings.GetString2(385741) + tabGuid];
                }
                if (ctrlTabPage == null)
                {
                    return;
                }

                if (string.IsNullOrEmpty(rtfContent))
                {
                    UpdateInactiveState(ctrlTabPage);
                }
                else
                {
                    UpdateActiveState(ctrlTabPage);
                }

                // Exact GetType comparison: only a control whose type is exactly CommentEditor or
                // exactly CommentTextBox is written, and a derived type is skipped without a
                // message. The editor receives normalized HTML, while the text box receives the
                // raw RTF.
                if (ctrlTabPage.Controls[ResourceStrings.GetString2(385750) + controlGuid].GetType() == typeof(CommentEditor))
                {
                    ((CommentEditor)ctrlTabPage.Controls[ResourceStrings.GetString2(385750) + controlGuid]).HtmlContent = WinFormsHelpers.NormalizeToHtml(rtfContent);
                }
                else if (ctrlTabPage.Controls[ResourceStrings.GetString2(385750) + controlGuid].GetType() == typeof(CommentTextBox))
                {
                    ((CommentTextBox)ctrlTabPage.Controls[ResourceStrings.GetString2(385750) + controlGuid]).Rtf = rtfContent;
                }
            }
            catch (Exception ex)
            {
                MessageDialogs.ShowMessage(() => Resources.FieldDoesNotExistsOnEntity, ReviewStage.Submitted, MessageBoxButtons.OK, "", ParentForm, tabGuid);
                LISLogger.WriteErrorLog(ex);
            }
        }

        /// <summary>
        /// Enables or disables the comment control of a tab.
        /// </summary>
        /// <param name="guid">The entity guid.</param>
        /// <param name="enabled"><c>true</c> to enable the control; <c>false</c> otherwise.</param>
        public void SetTabEnabled(string guid, bool enabled)
        {
            // Enables only a child whose type is exactly CommentEditor or CommentTextBox, and then
            // recomputes the button state from the selected tab.
            try
            {
                TabPage ctrlTabPage;
                if (_pagesById.ContainsKey(guid))
                {
                    ctrlTabPage = _pagesById[guid];
                }
                else
                {
                    ctrlTabPage = (TabPage)tcComments.Controls[ResourceStrings.GetString2(385741) + guid];
                }
                if (ctrlTabPage.Controls[ResourceStrings.GetString2(385750) + guid].GetType() == typeof(CommentEditor))
                {
                    ((CommentEditor)ctrlTabPage.Controls[ResourceStrings.GetString2(385750) + guid]).Enabled = enabled;
                }
                else if (ctrlTabPage.Controls[ResourceStrings.GetString2(385750) + guid].GetType() == typeof(CommentTextBox))
                {
                    ((CommentTextBox)ctrlTabPage.Controls[ResourceStrings.GetString2(385750) + guid]).Enabled = enabled;
                }
                // The buttons follow whether any control on the currently selected tab is enabled,
                // which need not be the tab just changed.
                UpdateSyringeCommentButtonState();
            }
            catch (Exception ex)
            {
                MessageDialogs.ShowMessage(() => Resources.FieldDoesNotExistsOnEntity, ReviewStage.Submitted, MessageBoxButtons.OK, "", ParentForm, guid);
                LISLogger.WriteErrorLog(ex);
            }
        }

        /// <summary>
        /// Shows or hides the tab page of a comment.
        /// </summary>
        /// <param name="guid">The entity guid.</param>
        /// <param name="visible"><c>true</c> if the control must be made visible; <c>false</c> otherwise.</param>
        /// <param name="position">The position of the tab page to be made visible.</param>
        public void SetTabVisible(string guid, bool visible, int? position = default)
        {
            // Hiding moves the page from the strip into _pagesById, and showing moves it back to
            // position, or to the end when no position is given. Showing a page that is not
            // hidden, or hiding one that already is, does nothing.
            if (visible)
            {
                if (_pagesById.ContainsKey(guid))
                {
                    if (position.HasValue)
                    {
                        // position is an index among the pages visible at this moment, not the
                        // page's original place.
                        tcComments.TabPages.Insert(position.Value, _pagesById[guid]);
                    }
                    else
                    {
                        tcComments.TabPages.Add(_pagesById[guid]);
                    }

                    var removed = _pagesById.Remove(guid);
                }
            }
            else
            {
                if (!_pagesById.ContainsKey(guid))
                {
                    var tab = (TabPage)tcComments.Controls[ResourceStrings.GetString2(385741) + guid];
                    tcComments.Controls.Remove(tab);
                    _pagesById[guid] = tab;
                }
            }
        }

        /// <summary>
        /// Replaces the whole title, including any " !" marker, with the second argument used as
        /// plain text. Later marker updates work on the new title.
        /// </summary>
        public void SetTabTitle(string guid, string rtfContent)
        {
            try
            {
                TabPage ctrlTabPage;
                if (_pagesById.ContainsKey(guid))
                {
                    ctrlTabPage = _pagesById[guid];
                }
                else
                {
                    ctrlTabPage = (TabPage)tcComments.Controls[ResourceStrings.GetString2(385741) + guid];
                }
                ctrlTabPage.Text = rtfContent;
            }
            catch (Exception ex)
            {
                MessageDialogs.ShowMessage(() => Resources.FieldDoesNotExistsOnEntity, ReviewStage.Submitted, MessageBoxButtons.OK, "", ParentForm, guid);
                LISLogger.WriteErrorLog(ex);
            }
        }

        #endregion Set Comments

        /// <summary>
        /// Gets the number of visible tab pages.
        /// </summary>
        public int TabCount => tcComments.TabPages.Count;

        /// <summary>
        /// Clears the documents of all the comment editors.
        /// </summary>
        public void ClearAllRichText()
        {
            // Only CommentEditor controls that are direct children of visible pages are cleared.
            // Hidden pages and editors nested inside composites or multiple-comment controls keep
            // their content.
            var editors = tcComments.TabPages
                .Cast<TabPage>()
                .SelectMany(t => t.Controls.Cast<Control>(), (t, c) => c)
                .OfType<CommentEditor>();

            foreach (var cmt in editors)
            {
                // Document.Range spans the whole DevExpress document, so this deletes all of its
                // text.
                cmt.richEditControl.Document.Delete(cmt.richEditControl.Document.Range);
            }
        }

        #endregion public (interface) methods

        #region protected/private (implementation) methods

        /// <summary>
        /// Builds a detached TabControl that mirrors tcComments for the maximize dialog. The type of
        /// the first child control of each page decides how it is handled, and pages without
        /// children are dropped.
        /// InternalCommentsControl and CommentTabPageMultiple are re-parented rather than copied,
        /// which also removes them from the original page. CommentsPanel, CommentEditor and
        /// CommentTabPageComposite get new instances with their content copied. For any other
        /// control type, the page's controls are re-parented to the clone.
        /// </summary>
        private TabControl CurrentClone(TabControl tabControl)
        {
            // Fills the dialog it is shown in. Pages are rebuilt in order, so dropped empty pages
            // shift the indices of later ones.
            TabControl tccomments = new TabControl {Dock = DockStyle.Fill};

            foreach (TabPage tabpage in tabControl.TabPages)
            {
                if (tabpage.Controls.Count > 0)
                {
                    var ctrl = tabpage.Controls[0];
                    var tabClone = new TabPage
                    {
                        Text = tabpage.Text,
                        Name = tabpage.Name
                    };

                    if (ctrl is InternalCommentsControl ctlInternal)
                    {
                        tabClone.Controls.Add(ctlInternal);
                    }
                    else if (ctrl is CommentTabPageMultiple ctlCommentMupltiple)
                    {
                        tabClone.Controls.Add(ctlCommentMupltiple);
                    }
                    else if (ctrl is CommentsPanel ctlPanel)
                    {
                        var ctlPanelClone = new CommentsPanel
                        {
                            Dock = DockStyle.Fill
                        };
                        // The clone is given the original's collection and a copy of its comments
                        // from GetComments(false). It is not subscribed to
                        // OnCommentsCollectionChanged.
                        ctlPanelClone.AssignCollection(ctlPanel.Collection);
                        ctlPanelClone.AppendCommentRange(ctlPanel.GetComments(false));

                        tabClone.Controls.Add(ctlPanelClone);
                    }
                    else if (ctrl is CommentEditor ctlEditor)
                    {
                        // Only the name and HtmlContent are copied. The clone is wired to the same
                        // handlers as the original.
                        var ctlEditorClone = new CommentEditor
                        {
                            Dock = DockStyle.Fill,
                            HtmlContent = ctlEditor.HtmlContent,
                            Name = ctlEditor.Name
                        };
                        ctlEditorClone.ContentChanged += DescriptionOnChanged;
                        ctlEditorClone.EditorKeyDown += DescriptionKeyUp;
                        tabClone.Controls.Add(ctlEditorClone);
                    }
                    else if (ctrl is CommentTabPageComposite ctlRichText)
                    {
                        var ctlRichTextClone = new CommentTabPageComposite()
                        {
                            Name = ctlRichText.Name,
                            Dock = DockStyle.Fill
                        };
                        ctlRichTextClone.TextChangedEvent += DescriptionOnChanged;
                        ctlRichTextClone.KeyUpEvent += DescriptionKeyUp;

                        // The same normalization and marker rule as SetUpperAndMainComments,
                        // applied to the cloned page: the marker follows the main comment only.
                        var content = ctlRichText.GetUpperComment();
                        var contentFooter = ctlRichText.GetMainComment();

                        var upperCommentHtml = !string.IsNullOrEmpty(content) ?
                            WinFormsHelpers.NormalizeToHtml(content) :
                            string.Empty;

                        var mainCommentHtml = !string.IsNullOrEmpty(contentFooter) ?
                            WinFormsHelpers.NormalizeToHtml(contentFooter) :
                            string.Empty;

                        ctlRichTextClone.SetUpperComment(upperCommentHtml);
                        ctlRichTextClone.SetMainComment(mainCommentHtml);

                        tabClone.Controls.Add(ctlRichTextClone);

                        if (string.IsNullOrEmpty(contentFooter))
                        {
                            UpdateInactiveState(tabClone);
                        }
                        else
                        {
                            UpdateActiveState(tabClone);
                        }
                    }
                    else
                    {
                        // ToList takes a snapshot first, because adding each control to tabClone
                        // removes it from tabpage.Controls, which would change the collection
                        // during enumeration.
                        foreach (var other in tabpage.Controls.Cast<Control>().ToList())
                        {
                            tabClone.Controls.Add(other);
                        }
                    }

                    tccomments.TabPages.Add(tabClone);
                }
            }

            // Carries the selection over by index.
            tccomments.SelectedIndex = tabControl.SelectedIndex;

            return tccomments;
        }

        /// <summary>
        /// Hidden pages are checked first and then visible pages by name. The ControlCollection
        /// string indexer matches keys case-insensitively and returns null when nothing matches, so
        /// callers get null for an unknown guid.
        /// </summary>
        private TabPage FindTabPage(string guid)
        {
            TabPage result;
            if (_pagesById.ContainsKey(guid))
            {
                result = _pagesById[guid];
            }
            else
            {
                result = (TabPage)tcComments.Controls[ResourceStrings.GetString2(385741) + guid];
            }
            return result;
        }

        /// <summary>
        /// The marker stays while any direct CommentEditor child has non-empty HtmlContent.
        /// Otherwise it is removed only when it ends the title.
        /// </summary>
        private static void UpdateInactiveState<T>(T ctrlTabPage)
            where T : TabPage
        {
            var hasDescription = false;
            foreach (var ctrl in ctrlTabPage.Controls)
            {
                if (ctrl is CommentEditor editor)
                {
                    if (!string.IsNullOrEmpty(editor.HtmlContent))
                    {
                        hasDescription = true;
                        break;
                    }
                }
            }

            if (hasDescription)
            {
                return;
            }

            var ts = ctrlTabPage.Text;
            var index = ts.LastIndexOf(TAB_TITLE_SUFIX, StringComparison.Ordinal);
            // index 0 means the whole title is " !" and index -1 means it is absent, and both
            // leave the title unchanged.
            if (index <= 0)
            {
                return;
            }

            // Example: "Notes !" has index 5 and 7 - 2 = 5, so it becomes "Notes". "A ! B" has
            // index 1 but 5 - 2 = 3, so it stays as is.
            if (index != (ts.Length - TAB_TITLE_SUFIX.Length))
            {
                return;
            }

            ctrlTabPage.Text = ts.Remove(index, TAB_TITLE_SUFIX.Length);
        }

        /// <summary>
        /// Counterpart of UpdateInactiveState: a tab with content gets the " !" marker at the end
        /// of its title, once.
        /// </summary>
        private static void UpdateActiveState<T>(T ctrlTabPage)
            where T : TabPage
        {
            var ts = ctrlTabPage.Text;
            // Keeps repeated change events from stacking markers: "Notes !" is left as it is, and
            // "Notes" becomes "Notes !".
            if (ts.EndsWith(TAB_TITLE_SUFIX, StringComparison.Ordinal))
            {
                return;
            }

            ctrlTabPage.Text = ts + TAB_TITLE_SUFIX;
        }

        private void DescriptionOnChanged(object sender, EventArgs e)
        {
            // The callback fires first and for every sender, including senders the marker logic
            // below ignores.
            TextChangedCallback?.Invoke(sender, e);

            // Gets the Control that has just changed.
            var ctrl = sender as CommentEditor;
            TabPage ctrlTabPage;
            if (ctrl != null)
            {
                // Only visible pages and their direct children are searched. An editor on a hidden
                // page or nested deeper returns without touching any marker.
                ctrlTabPage = tcComments.Controls.OfType<TabPage>().FirstOrDefault(t => t.Controls.Contains(ctrl));
                if (ctrlTabPage == null) return;
                if (string.IsNullOrEmpty(ctrl.HtmlContent))
                {
                    UpdateInactiveState(ctrlTabPage);
                }
                else
                {
                    UpdateActiveState(ctrlTabPage);
                }
            }
            else
            {
                // Besides CommentEditor, the other sender handled is an inner RichEditControl,
                // raised through the TextChangedEvent of a composite or multiple-comment control.
                // Any other sender type ends here.
                if (!(sender is RichEditControl rtf))
                {
                    return;
                }

                TabPage tabActive = null;
                CommentEditor editorActive = null;

                /* We have a RichEditControl. */

                /*
                 * Retrieve the TabPage in which this RichEditControl was changed.
                 */
                foreach (var parentTab in tcComments.Controls.OfType<TabPage>())
                {
                    // Each visible page's direct children are compared by reference with the
                    // sender, and the matching editor and its page are remembered.
                    foreach (Control control in parentTab.Controls)
                    {
                        /*
                        * The RichEditControl may belong either to a CommentEditor
                        * or to the comment control inside a CommentTabPageComposite.
                        */
                        if (control is CommentEditor cmtEditor)
                        {
                            if (ReferenceEquals(rtf, cmtEditor.richEditControl))
                            {
                                editorActive = cmtEditor;
                                tabActive = parentTab;
                            }
                        }
                        else if (control is CommentTabPageComposite cmtComp)
                        {
                            if (ReferenceEquals(rtf, cmtComp.GetCommentRichEditControl()))
                            {
                                // The composite exposes its editing control through
                                // GetCommentControl, which is cast to CommentEditor so its
                                // DocumentText can be read below.
                                editorActive = (CommentEditor)cmtComp.GetCommentControl();
                                tabActive = parentTab;
                            }
                        }
                    }
                }

                if (tabActive == null)
                {
                    return;
                }

                var rText = editorActive.DocumentText;
                // IsNullOrWhiteSpace already covers null and empty, so text made only of spaces or
                // line breaks counts as no content. This path reads DocumentText, while the
                // CommentEditor path above reads HtmlContent.
                if (string.IsNullOrEmpty(rText) || string.IsNullOrWhiteSpace(rText))
                {
                    UpdateInactiveState(tabActive);
                }
                else
                {
                    UpdateActiveState(tabActive);
                }
            }
        }

        /// <summary>
        /// Only forwards the event. No marker or state is touched on key events.
        /// </summary>
        private void DescriptionKeyUp(object sender, KeyEventArgs e)
        {
            KeyUpCallback?.Invoke(sender, e);
        }

        private void BtnMaximizeButtonClick(object sender, EventArgs e)
        {
            var comForm = new TabbedForm();
            comForm.SuspendLayout();
            // CurrentClone moves some controls out of tcComments' pages and copies others, so the
            // original pages are left partly emptied until they are replaced below.
            var tcCloned = CurrentClone(tcComments);

            // Suppresses TcComments_SelectedIndexChanged while CopyTabsFrom runs.
            _designing = true;
            comForm.CopyTabsFrom(tcCloned);
            _designing = false;
            // Syncs the original strip's selection to the clone before the dialog opens.
            tcComments.SelectedIndex = tcCloned.SelectedIndex;

            comForm.ResumeLayout();
            // Modal: the rest of this method runs after the dialog closes.
            WinFormsHelpers.ShowDialogTracked(comForm, ParentForm);

            // Clearing the pages fires index changes, so _designing keeps the button-state update
            // from running on a half-empty strip.
            _designing = true;
            tcComments.TabPages.Clear();
            _designing = false;

            // The pages returned by the dialog become this control's pages, in the dialog's order.
            // Pages hidden in _pagesById were not part of the clone and stay hidden.
            tcCloned = comForm.GetPageTabs();

            var index = tcCloned.SelectedIndex;

            foreach (var ob in tcCloned.TabPages)
            {
                tcComments.TabPages.Add((TabPage)ob);
            }

            // Restores the selection the dialog ended with, read before the pages were moved back.
            tcComments.SelectedIndex = index;
            tcComments.Refresh();
        }

        private void BtnLoadClick(object sender, EventArgs e)
        {
            var selector = new CommentEditForm();

            var result = WinFormsHelpers.ShowDialogTracked(selector, ControlExtensions.FindParentForm(this));

            // The decision rests on SelectedId alone. No selection returns before any database
            // access and without raising Saved.
            if (!selector.SelectedId.HasValue) { return; }
            // The unit of work is disposed when the block ends, after the editors have been
            // written and Saved has been raised.
            using (var uw = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
            {
                var entity = uw.GetRepository<Comment>().GetById(selector.SelectedId.Value);

                // A missing or inactive comment ends the method without writing anything or
                // raising Saved.
                if (entity is null || !entity.Active)
                {
                    return;
                }

                var someTabIsVisible = false;

                if (tcComments.SelectedTab?.Controls != null)
                {
                    // Each direct child of the selected tab is walked depth-first with
                    // TreeWalks.DFS, so CommentsPanels nested at any depth get the formatted
                    // description.
                    foreach (Control control in tcComments.SelectedTab.Controls)
                    {
                        TreeWalks.DFS(control, c => c.Controls.Cast<Control>(), (c, p, l) =>
                        {
                            if (c is CommentsPanel commentsPanel)
                            {
                                someTabIsVisible = true;
                                // We found a comments panel, so let's feed it.
                                commentsPanel.SetEditorText(entity.DescriptionFormated);
                            }
                        }, null);
                    }

                    // If we haven't found a comments panel, maybe there is a CommentEditor?
                    if (!someTabIsVisible)
                    {
                        foreach (Control tabChildControl in tcComments.SelectedTab.Controls)
                        {
                            TreeWalks.DFS(tabChildControl, c => c.Controls.Cast<Control>(), (c, p, l) =>
                            {
                                if (c is CommentEditor commentEditor)
                                {
                                    commentEditor.HtmlContent = entity.DescriptionFormated;
                                }
                            }, null);
                        }
                    }
                }

                // Raised even when no tab was selected or no editor took the text, as long as an
                // active comment was loaded.
                _savedCallback?.Invoke();
            }
        }

        /// <summary>
        /// The first recognized child decides the result. CommentEditor and CommentsPanel need an
        /// exact type match, while the other two kinds also match derived types. Unrecognized
        /// children, such as a composite, are skipped, and a page with none of these kinds reports
        /// no text.
        /// </summary>
        private bool HaveTabPageSomeText(TabPage tabPage)
        {
            foreach (var ctrl in tabPage.Controls)
            {
                var control = (Control)ctrl;
                if (control.GetType() == typeof(CommentEditor))
                {
                    // Whitespace-only text counts as empty. A first editor holding "  " returns
                    // false at once, even if later children hold text.
                    return !((CommentEditor)ctrl).DocumentText.Trim().Equals(string.Empty);
                }

                if (control.GetType() == typeof(CommentsPanel))
                {
                    return ((CommentsPanel)ctrl).HasComments;
                }

                if (control is CommentTabPageMultiple ct)
                {
                    return ct.HasComments;
                }

                if (control is InternalCommentsControl ic)
                {
                    return ic.HasData;
                }
            }
            return false;
        }

        /// <summary>
        /// Only visible pages are checked, and pages hidden in _pagesById do not count.
        /// </summary>
        public bool HasComments()
        {
            foreach (TabPage c in tcComments.TabPages)
            {
                if (HaveTabPageSomeText(c))
                {
                    return true;
                }
            }
            return false;
        }

        #region IDisposable Members

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
                // Hidden pages are only dropped from the dictionary.
                _pagesById.Clear();
                if (_ctrlCommentTabPage != null)
                {
                    // Unsubscribes before disposing the panel that was kept last.
                    _ctrlCommentTabPage.CollectionChanged -= OnCommentsCollectionChanged;
                    _ctrlCommentTabPage.Dispose();
                }
                tcComments?.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion IDisposable Members

        #endregion protected/private (implementation) methods

        private void TcComments_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_designing)
            {
                return;
            }
            // Runs for every user or programmatic selection change outside bulk moves.
            UpdateSyringeCommentButtonState();
        }

        /// <summary>
        /// Enables both buttons when the selected tab has at least one enabled direct child. With
        /// no selected tab, or with only disabled children, both are disabled.
        /// </summary>
        private void UpdateSyringeCommentButtonState()
        {
            var selectedTab = tcComments.SelectedTab;
            var anyEnabled = selectedTab != null &&
                selectedTab.Controls.Cast<object>()
                    .Aggregate(false, (c, pen) => c || ((Control)pen).Enabled);

            btnLoad.Enabled = anyEnabled;
            btnMaximizeButton.Enabled = anyEnabled;
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer layout: the comments panel fills the control and the button panel takes a
        /// 27-pixel strip on the right. The selection handler is wired here, before any page
        /// exists.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelComments = new DevExpress.XtraEditors.PanelControl();
            this.tcComments = new System.Windows.Forms.TabControl();
            this.panelButtons = new DevExpress.XtraEditors.PanelControl();
            this.btnMaximizeButton = new DevExpress.XtraEditors.SimpleButton();
            this.btnLoad = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.panelComments)).BeginInit();
            this.panelComments.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelButtons)).BeginInit();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            //
            // panelComments
            //
            this.panelComments.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelComments.Controls.Add(this.tcComments);
            this.panelComments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelComments.Location = new System.Drawing.Point(0, 0);
            this.panelComments.Name = ResourceStrings.GetString2(385790);
            this.panelComments.Size = new System.Drawing.Size(417, 315);
            this.panelComments.TabIndex = 1;
            //
            // tcComments
            //
            this.tcComments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcComments.Location = new System.Drawing.Point(2, 2);
            this.tcComments.Multiline = true;
            this.tcComments.Name = ResourceStrings.GetString2(146440);
            this.tcComments.SelectedIndex = 0;
            this.tcComments.ShowToolTips = true;
            this.tcComments.Size = new System.Drawing.Size(413, 311);
            this.tcComments.TabIndex = 2;
            this.tcComments.SelectedIndexChanged += new System.EventHandler(this.TcComments_SelectedIndexChanged);
            //
            // panelButtons
            //
            this.panelButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelButtons.Controls.Add(this.btnMaximizeButton);
            this.panelButtons.Controls.Add(this.btnLoad);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelButtons.Location = new System.Drawing.Point(417, 0);
            this.panelButtons.Name = ResourceStrings.GetString2(385811);
            this.panelButtons.Size = new System.Drawing.Size(27, 315);
            this.panelButtons.TabIndex = 0;
            //
            // btnMaximizeButton
            //
            this.btnMaximizeButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnMaximizeButton.ImageOptions.Image = Resources.PopOut2_img16;
            this.btnMaximizeButton.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnMaximizeButton.Location = new System.Drawing.Point(2, 267);
            this.btnMaximizeButton.Name = ResourceStrings.GetString2(385838);
            this.btnMaximizeButton.Size = new System.Drawing.Size(23, 23);
            this.btnMaximizeButton.TabIndex = 3;
            this.btnMaximizeButton.ToolTip = ResourceStrings.GetString2(383414);
            this.btnMaximizeButton.Click += new System.EventHandler(this.BtnMaximizeButtonClick);
            //
            // btnLoad
            //
            this.btnLoad.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnLoad.ImageOptions.Image = Resources.Comments2_img16;
            this.btnLoad.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnLoad.Location = new System.Drawing.Point(2, 290);
            this.btnLoad.Name = ResourceStrings.GetString2(385863);
            this.btnLoad.Size = new System.Drawing.Size(23, 23);
            this.btnLoad.TabIndex = 2;
            this.btnLoad.ToolTip = ResourceStrings.GetString2(365468);
            this.btnLoad.Click += new System.EventHandler(this.BtnLoadClick);
            //
            // CommentTabControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelComments);
            this.Controls.Add(this.panelButtons);
            this.Name = ResourceStrings.GetString2(385890);
            this.Size = new System.Drawing.Size(444, 315);
            ((System.ComponentModel.ISupportInitialize)(this.panelComments)).EndInit();
            this.panelComments.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelButtons)).EndInit();
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
