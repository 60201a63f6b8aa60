using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq.Expressions;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using LIS.Express.Controls;
using LIS.Express.Controls.ButtonComments;
using LIS.Express.ViewModels.InternalComments;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    /// <summary>
    /// Форма комментариев, которая объединяет все виды комментариев:
    /// описание, комментарий, внутренние комментарии и комментарии на закладках.
    /// </summary>
    internal class CommentDialog : ScannerForm
    {
        /// <summary>
        /// Текущая панель с комментариями, зависит от типа комментария.
        /// </summary>
        private XtraUserControl _currentCommentPanel;

        /// <summary>
        /// Decides which cast the getters and setters below use. Methods that cast to
        /// CommentTabControl only work after SetCommentType(TabComment), and the
        /// ExpressCommentPanel ones only after Description or Comment. Any other combination throws
        /// InvalidCastException.
        /// </summary>
        private TypeComment _currentCommentPanelType;

        /// <summary>
        /// Панель внутренних комментариев.
        /// </summary>
        private CommentsPanel _localInternalCommentEditControl;

        /// <summary>
        /// Таблица внутренних комментариев.
        /// </summary>
        private InternalCommentsControl _internalCommentEditControl;

        private IContainer components;

        private PanelControl buttonsPanel;

        private SimpleButton cancelButton;

        private PanelControl mainPanel;

        public CommentDialog()
        {
            InitializeComponent();
            // Subscribed after InitializeComponent because cancelButton is created there.
            // Subscribing earlier would dereference null.
            cancelButton.Click += OnCancelButtonClick;
        }

        /// <summary>
        /// Возвращает текущий тип комментария
        /// </summary>
        /// <returns></returns>
        public TypeComment GetCommentType() => _currentCommentPanelType;

        /// <summary>
        /// устанавливает заголовок формы
        /// </summary>
        /// <param name="formText">Текст заголовка</param>
        public void SetTitle(string formText)
        {
            Text = formText;
        }

        /// <summary>
        /// Устанавливает тип комментария и отображает его
        /// </summary>
        /// <param name="type">Тип комментария</param>
        public void SetCommentType(TypeComment type)
        {
            _currentCommentPanelType = type;

            // Each call adds a new panel to mainPanel without removing earlier ones. Use
            // ChangeCommentType to switch kinds on a dialog that already has a panel.
            switch (type)
            {
                case TypeComment.Description:
                    _currentCommentPanel = new ExpressCommentPanel();
                    ((ExpressCommentPanel)_currentCommentPanel).ShowCommentButton = false;
                    mainPanel.Controls.Add(_currentCommentPanel);
                    break;

                case TypeComment.Comment:
                    _currentCommentPanel = new ExpressCommentPanel();
                    mainPanel.Controls.Add(_currentCommentPanel);
                    break;

                case TypeComment.InternalComment:
                    _currentCommentPanel = new CommentsPanel();
                    mainPanel.Controls.Add(_currentCommentPanel);
                    break;

                case TypeComment.TabComment:
                    _currentCommentPanel = new CommentTabControl();
                    mainPanel.Controls.Add(_currentCommentPanel);
                    break;
            }

            // Applies to whichever panel the switch just created. For a value outside the four
            // handled cases, _currentCommentPanel keeps its previous value.
            _currentCommentPanel.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// очищает панель с комментариями и отображает панель заданного типа
        /// </summary>
        /// <param name="type">Тип панели с коментариями</param>
        public void ChangeCommentType(TypeComment type)
        {
            // Clearing first leaves the new panel as the only child of mainPanel, so two docked
            // panels never overlap.
            mainPanel.Controls.Clear();
            SetCommentType(type);
        }

        /// <summary>
        /// Создает панель внутренних комментариев, привязывает её к форме и добавляет закладкой на панель с закладками.
        /// </summary>
        /// <typeparam name="TLISInternalComment"></typeparam>
        /// <param name="connectionStrimg">не используется</param>
        public void LoadComments<TLISInternalComment>(string connectionStrimg = null) where TLISInternalComment : LISInternalComments
        {
            // A unit of work is created on every call and handed to the new collection. Calling
            // this twice replaces _localInternalCommentEditControl and adds a second editor tab.
            var unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create();
            _localInternalCommentEditControl = new CommentsPanel();
            _localInternalCommentEditControl.CreateCollection<TLISInternalComment>(unitOfWork);
            // Attaching before the tab is added ties the panel to this form while it is being
            // placed on the tab control.
            _localInternalCommentEditControl.AttachToForm(this);
            ((CommentTabControl)_currentCommentPanel).AddEditorTab(_localInternalCommentEditControl, null);
        }

        /// <summary>
        /// Adds a tab bound to a string property of the entity, picked out by the expression. Like
        /// the other tab methods, it requires the TabComment panel.
        /// </summary>
        public void ApplySort<TLISEntity>(
            Expression<Func<TLISEntity, string>> entity,
            string internalCommentId,
            string typeCommentId = "")
        where TLISEntity : LISEntity
        {
            ((CommentTabControl)_currentCommentPanel).AddEntityPropertyTab(entity, internalCommentId, typeCommentId);
        }

        /// <summary>
        /// Устанавливает параметры внутреннего комментария
        /// </summary>
        /// <param name="internalCommentId">ID комментария</param>
        /// <param name="entityId">ID сущности, к которой мы добавляем комментарий</param>
        /// <param name="typeCommentId">ID типа комментария</param>
        public void ApplyFilter(string internalCommentId, string entityId, string typeCommentId = "")
        {
            ((CommentTabControl)_currentCommentPanel).AddPlainCommentTab(internalCommentId, entityId, typeCommentId);
        }

        /// <summary>
        /// Устанавливаем параметры глобального коментария
        /// </summary>
        /// <param name="internalCommentId">ID комментария</param>
        /// <param name="entityId">ID сущности, к которой мы добавляем комментарий</param>
        /// <param name="typeCommentId">ID типа комментария</param>
        public void ApplyGrouping(string internalCommentId, string entityId, string typeCommentId = "")
        {
            ((CommentTabControl)_currentCommentPanel).AddCompositeCommentTab(internalCommentId, entityId, typeCommentId);
        }

        /// <summary>
        /// Добавляет закладку с несколькими комментариями
        /// </summary>
        /// <param name="internalCommentId">ID комментария</param>
        /// <param name="entityId">ID сущности, к которой мы добавляем комментарий</param>
        /// <param name="typeCommentId">ID типа комментария</param>
        public void ApplyPaging(string internalCommentId, string entityId, string typeCommentId = "")
        {
            ((CommentTabControl)_currentCommentPanel).AddMultipleCommentTab(internalCommentId, entityId, typeCommentId);
        }

        /// <summary>
        /// Добавляет закладку с комментарием для свойства объекта передачи данных
        /// </summary>
        /// <typeparam name="TLISDto">класс объекта, для которого необходимо получить строку с текстом комментария</typeparam>
        /// <param name="entity">свойство объекта со строкой текста комментария</param>
        /// <param name="internalCommentId">код комментария</param>
        /// <param name="entityId"></param>
        /// <param name="typeCommentId">код типа комментария</param>
        public void ApplyPaging<TLISDto>(
            Expression<Func<TLISDto, string>> entity,
            string internalCommentId,
            string entityId,
            string typeCommentId = "")
        where TLISDto : LISDTO
        {
            ((CommentTabControl)_currentCommentPanel).AddDtoCommentTab(entity, internalCommentId, entityId, typeCommentId);
        }

        /// <summary>
        /// Добавляет закладку с форматированным текстом
        /// </summary>
        /// <param name="internalCommentId">код комментария</param>
        /// <param name="entity">сущность, для которой необходимо получить строку с текстом комментария</param>
        public void ApplySort(
            string internalCommentId,
            string entity)
        {
            ((CommentTabControl)_currentCommentPanel).AddRichTextTab(internalCommentId, entity, false);
        }

        /// <summary>
        /// Очищает комментарии текущей панели.
        /// </summary>
        public void ClearComments()
        {
            // With no panel chosen yet, there is nothing to clear and the call does nothing.
            if (_currentCommentPanel != null)
            {
                switch (_currentCommentPanelType)
                {
                    case TypeComment.Description:
                        ((ExpressCommentPanel)_currentCommentPanel).Clear();
                        break;
                    case TypeComment.Comment:
                        ((ExpressCommentPanel)_currentCommentPanel).Clear();
                        break;
                    case TypeComment.InternalComment:
                        // In this case both internal-comment controls are optional, since
                        // LoadComments needs the tab panel.
                        _localInternalCommentEditControl?.ClearComments();
                        _internalCommentEditControl?.ClearEditor();
                        break;
                    case TypeComment.TabComment:
                        // In tab mode both internal-comment controls are optional, so both calls
                        // are null-guarded. After the rich text is cleared, the first tab is
                        // selected again.
                        _localInternalCommentEditControl?.ClearComments();
                        _internalCommentEditControl?.ClearEditor();
                        ((CommentTabControl)_currentCommentPanel).ClearAllRichText();
                        ((CommentTabControl)_currentCommentPanel).SelectedTabIndex = 0;
                        break;
                }
            }
        }

        /// <summary>
        /// Проверяет, есть ли данные для текущего типа панели.
        /// </summary>
        /// <returns></returns>
        public bool HasChanges()
        {
            // Reports whether anything is entered, not whether it differs from the loaded values.
            // Text that is loaded and left unchanged still counts.
            if (_currentCommentPanel != null)
            {
                switch (_currentCommentPanelType)
                {
                    case TypeComment.Description:
                        // An empty or null formatted text means nothing was entered. The
                        // Description and Comment kinds share this rule.
                        return !string.IsNullOrEmpty(((ExpressCommentPanel)_currentCommentPanel).FormattedText);
                    case TypeComment.Comment:
                        return !string.IsNullOrEmpty(((ExpressCommentPanel)_currentCommentPanel).FormattedText);
                    case TypeComment.InternalComment:
                        // The short-circuit checks the local panel first. The table control counts
                        // only when it exists and HasData is true.
                        return _localInternalCommentEditControl?.HasComments == true || _internalCommentEditControl?.HasData == true;
                    case TypeComment.TabComment:
                        return ((CommentTabControl)_currentCommentPanel).HasComments();
                }
            }

            // No panel yet, or a kind outside the four cases, counts as no changes.
            return false;
        }

        /// <summary>
        /// Получает строку с текстом комментария.
        /// </summary>
        /// <returns></returns>
        public string GetFormattedText()
        {
            return ((ExpressCommentPanel)_currentCommentPanel).FormattedText;
        }

        /// <summary>
        /// Получает текст без форматирования
        /// </summary>
        /// <returns></returns>
        public string GetPlainText()
        {
            return ((ExpressCommentPanel)_currentCommentPanel).PlaneText;
        }

        /// <summary>
        /// Получает список комментариев
        /// </summary>
        /// <typeparam name="TLISInternalComment">класс комментариев, которые необходимо получить</typeparam>
        /// <returns></returns>
        public IEnumerable<TLISInternalComment> GetInternalComments<TLISInternalComment>()
            where TLISInternalComment : LISInternalComments
        {
            return _localInternalCommentEditControl.GetCommentsOf<TLISInternalComment>();
        }

        /// <summary>
        /// Возвращает форматированный текст комментария с закладки
        /// </summary>
        /// <param name="entity">Сущность, для которой необходимо получить строку с текстом комментария</param>
        /// <returns>текст коментария</returns>
        public string GetTrimmedFormattedText(string entity)
        {
            // Leading and trailing whitespace is removed, so text that is only blanks comes back
            // as an empty string.
            return ((CommentTabControl)_currentCommentPanel).GetRichTextContent(entity).Trim();
        }

        /// <summary>
        /// Возвращает основной комментарий с закладки
        /// </summary>
        /// <param name="entity">Сущность, для которой необходимо получить строку с текстом комментария</param>
        /// <returns>текст комментария</returns>
        public string GetTrimmedPlainText(string entity)
        {
            return ((CommentTabControl)_currentCommentPanel).GetMainComment2(entity).Trim();
        }

        /// <summary>
        /// Получение верхнего и нижнего комментариев
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public (string, string) GetTextPair(string entity)
        {
            return ((CommentTabControl)_currentCommentPanel).GetUpperAndBottomComments(entity);
        }

        /// <summary>
        /// Устанавливает текст для панели описания или комментария
        /// </summary>
        /// <param name="formattedText">Текст</param>
        public void SetFormattedText(string formattedText)
        {
            ((ExpressCommentPanel)_currentCommentPanel).FormattedText = formattedText;
        }

        /// <summary>
        /// Устанавливает комментарии
        /// </summary>
        /// <typeparam name="TLISInternalComment"></typeparam>
        /// <param name="localInternalComments">Список комментриев</param>
        /// <param name="forceResetUi">Показывает необходимость пересчета событий отображения и привязки</param>
        public void SetInternalComments<TLISInternalComment>(IEnumerable<TLISInternalComment> localInternalComments,
            bool forceResetUi = false) where TLISInternalComment : LISInternalComments
        {
            // forceResetUi is passed through to the panel. It decides whether display and binding
            // events are re-run when the list is replaced.
            _localInternalCommentEditControl.AddComments(localInternalComments, forceResetUi);
        }

        public void SetFormattedTextByKey(string entity, string text)
        {
            ((CommentTabControl)_currentCommentPanel).SetRichText(entity, text);
        }

        public void SetCommentTextFor(string entity, string upperComment, string mainComment)
        {
            ((CommentTabControl)_currentCommentPanel).SetUpperAndMainComments(
                entity, upperComment, mainComment);
        }
        public void SetMergedText(string entity, string upperComment, string bottomComment)
        {
            ((CommentTabControl)_currentCommentPanel).SetUpperAndBottomComments(
                entity, upperComment, bottomComment);
        }

        public void SetTabIndex(int index)
        {
            ((CommentTabControl)_currentCommentPanel).SelectedTabIndex = index;
        }

        /// <summary>
        /// Controls created at run time are disposed here along with the designer components.
        /// base.Dispose runs last so the form's own cleanup follows that of its children.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
                // Also disposes controls that mainPanel may already have dropped through
                // ChangeCommentType.
                _localInternalCommentEditControl?.Dispose();
                _internalCommentEditControl?.Dispose();
                _currentCommentPanel?.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the internal-comments table in Virtual source mode and adds it as a tab keyed by
        /// entityId. The SetSelectedIds methods need this to have been called first.
        /// </summary>
        internal void LoadForLocation<TDto, TGridDto>(
            LocationType companyLocationType,
            string entityId = null)
            where TDto : LISDTO
            where TGridDto : InternalCommentGridDTO, new()
        {
            _internalCommentEditControl =
                new InternalCommentsControl();

            // The data source is built before the accept button is attached and before the control
            // goes on the tab, so the tab shows a populated grid.
            _internalCommentEditControl.CreateDataSource<TDto, TGridDto>(
                companyLocationType,
                InternalCommentsControl.CommentSourceMode.Virtual,
                true);
            // Links the table's accept behaviour to this form's accept button.
            _internalCommentEditControl.AttachAcceptButton(this);

            ((CommentTabControl)_currentCommentPanel).AddTabFromControl(_internalCommentEditControl, entityId);
        }

        /// <summary>
        /// Выделяет строку в таблице внутренних комментариев
        /// </summary>
        /// <param name="tabIndex"></param>
        /// <exception cref="NullReferenceException"></exception>
        internal void SetSelectedIds(int tabIndex)
        {
            // Without LoadForLocation the table does not exist. An explicit exception carrying a
            // resource message is thrown here instead of failing further down.
            if (_internalCommentEditControl == null)
            {
                throw new NullReferenceException(ResourceStrings.GetString2(150285));
            }

            _internalCommentEditControl.SelectRows(tabIndex);
        }

        /// <summary>
        /// Выделяет строки в таблице внутренних комментариев
        /// </summary>
        /// <param name="disableTabIndexs"></param>
        /// <exception cref="NullReferenceException"></exception>
        internal void SetSelectedIds(IEnumerable<int> disableTabIndexs)
        {
            if (_internalCommentEditControl == null)
            {
                throw new NullReferenceException(ResourceStrings.GetString2(150285));
            }

            _internalCommentEditControl.SelectRows(disableTabIndexs);
        }

        /// <summary>
        /// Designer layout: header 4 px tall, buttons 42 px at the bottom, and the main panel
        /// filling the rest. With a 355 px client height, the main panel runs from y=4 to y=313
        /// (309 px), and the buttons run from 313 to 355.
        /// </summary>
        private void InitializeComponent()
        {
            buttonsPanel = new PanelControl();
            cancelButton = new SimpleButton();
            mainPanel = new PanelControl();
            ((ISupportInitialize)RequiredErrorProvider).BeginInit();
            ((ISupportInitialize)RecommendedErrorProvider).BeginInit();
            ((ISupportInitialize)HeaderPanel).BeginInit();
            ((ISupportInitialize)buttonsPanel).BeginInit();
            buttonsPanel.SuspendLayout();
            ((ISupportInitialize)mainPanel).BeginInit();
            SuspendLayout();
            //
            // HeaderPanel
            //
            HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            HeaderPanel.Appearance.Options.UseBackColor = true;
            HeaderPanel.Size = new Size(609, 4);
            //
            // buttonsPanel
            //
            buttonsPanel.BorderStyle = BorderStyles.NoBorder;
            buttonsPanel.Controls.Add(cancelButton);
            buttonsPanel.Dock = DockStyle.Bottom;
            buttonsPanel.Location = new Point(0, 313);
            buttonsPanel.Name = ResourceStrings.GetString2(150342);
            buttonsPanel.Padding = new Padding(10, 10, 0, 10);
            buttonsPanel.Size = new Size(609, 42);
            buttonsPanel.TabIndex = 1;
            //
            // cancelButton
            //
            cancelButton.Appearance.FontSizeDelta = 1;
            cancelButton.Appearance.Options.UseFont = true;
            cancelButton.DialogResult = DialogResult.OK;
            cancelButton.Dock = DockStyle.Right;
            cancelButton.Location = new Point(534, 10);
            cancelButton.Name = ResourceStrings.GetString2(109029);
            cancelButton.Size = new Size(75, 22);
            cancelButton.TabIndex = 0;
            cancelButton.Text = ResourceStrings.GetString2(108172);
            //
            // mainPanel
            //
            mainPanel.BorderStyle = BorderStyles.NoBorder;
            mainPanel.Dock = DockStyle.Fill;
            mainPanel.Location = new Point(0, 4);
            mainPanel.Name = ResourceStrings.GetString2(150365);
            mainPanel.Size = new Size(609, 309);
            mainPanel.TabIndex = 2;
            //
            // CommentDialog
            //
            Appearance.BackColor = Color.White;
            Appearance.ForeColor = Color.Black;
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            Appearance.Options.UseTextOptions = true;
            Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(609, 355);
            Controls.Add(mainPanel);
            Controls.Add(buttonsPanel);
            Name = ResourceStrings.GetString2(150392);
            Text = ResourceStrings.GetString2(17804);
            Controls.SetChildIndex(HeaderPanel, 0);
            Controls.SetChildIndex(buttonsPanel, 0);
            Controls.SetChildIndex(mainPanel, 0);
            ((ISupportInitialize)RequiredErrorProvider).EndInit();
            ((ISupportInitialize)RecommendedErrorProvider).EndInit();
            ((ISupportInitialize)HeaderPanel).EndInit();
            ((ISupportInitialize)buttonsPanel).EndInit();
            buttonsPanel.ResumeLayout(false);
            ((ISupportInitialize)mainPanel).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// The button's DialogResult is OK, so a caller using ShowDialog receives OK when it is
        /// pressed. Close also ends a dialog shown modelessly.
        /// </summary>
        private void OnCancelButtonClick(object sender, EventArgs e)
        {
            Close();
        }
    }
}
