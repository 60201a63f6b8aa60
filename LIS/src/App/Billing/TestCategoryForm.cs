/*
 * Builds a form that pairs an editor panel with a grid of test categories. A service from the
 * global provider supplies the entity query and the projection to the DTO, and an optional filter
 * expression can narrow that query. ConfigureGridView hands LoadGrid a chain of callbacks. Loading
 * a DTO fills the name and comment editors, and a row action copies the trimmed editor texts back
 * onto the entity. An event handler clears both editors, and a result check flags an empty name.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.OrderEntry.TestCategories;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class TestCategoryForm : GridForm
    {
        /// <summary>
        /// Optional filter on the category query; null means every entity is listed. Only the
        /// second constructor sets it.
        /// </summary>
        private readonly Expression<Func<TestCategory, bool>> _expression;
        private readonly TestCategoryService _service;

        public TestCategoryForm()
        {
            InitializeComponent();
            // In design mode this returns before the service is created and the grid is
            // configured, so _service stays null.
            if (DesignMode) return;
            _service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TestCategoryService>();
            ConfigureGridView();
        }

        /// <summary>
        /// A call with no arguments binds to the parameterless constructor, so this one runs only
        /// when an argument is given. Passing null behaves like that constructor.
        /// </summary>
        public TestCategoryForm(Expression<Func<TestCategory, bool>> expression = null)
        {
            InitializeComponent();
            if (DesignMode) return;
            // Must be assigned before ConfigureGridView, which reads it to build the source query.
            _expression = expression;
            _service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TestCategoryService>();
            ConfigureGridView();
        }

        private void ConfigureGridView()
        {
            // The filter is applied with Where on the IQueryable, so it stays part of the query
            // passed to the grid.
            IQueryable<TestCategory> sourceEntities =
                this._expression == null
                    ? _service.GetAllEntities()
                    : _service.GetAllEntities().Where(this._expression);
            var projection = _service.GetProjection();

            LoadGrid<TestCategory, TestCategoryDTO>(q => q
                , editor => editor
                    .OnDtoLoaded(entity =>
                    {
                        nameTextEdit.Text = entity.Name;
                        commentMemoEdit.Text = entity.Comment;
                    })
                    .AddRowAction((entity, duringEdit) =>
                    {
                        // Trimming means surrounding spaces are never stored in the name or
                        // comment.
                        entity.Name = nameTextEdit.Text.Trim();
                        entity.Comment = commentMemoEdit.Text.Trim();
                    })
                    .AddEventHandler(
                        (sender, e) =>
                        {
                            nameTextEdit.ClearText();
                            commentMemoEdit.Text = string.Empty;
                        }, true)
                    .OnResultLoaded(e =>
                    {
                        // Only an empty editor counts as missing. Any other text returns here
                        // without an error.
                        if (!string.IsNullOrEmpty(nameTextEdit.Text)) return;
                        SetFieldError(nameTextEdit, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                        // Marks the result as failed, in addition to the error icon set beside the
                        // name editor.
                        e.HasErrors = true;
                    })
                    .BindValue(c => c.Name, nameTextEdit, textEdit => textEdit.Text)
                    .BindValue(c => c.Comment, commentMemoEdit, memoEdit => memoEdit.Text)
                    .OnQueryBuilt(grid => grid
                        .BindRows(sourceEntities, projection, GridDataSourceType.FeedBack)
                        .WithMultiSelect(true)
                        .ConfigureColumn(
                            d => d.Name,
                            c => c
                                .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet)
                                .WithWidth(200),
                            null, null, null, false, Priority2.None, null, false)
                        .ConfigureColumn(
                            d => d.CommentsSingleLine,
                            c => c.WithCaption(ResourceStrings.GetString2(105570)),
                            null, null, null, false, Priority2.None, null, false)
                        .ConfigureColumn(
                            d => d.ActiveDisplay,
                            c => c
                                .WithCaption(ResourceStrings.GetString2(13842))
                                .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet)
                                .WithWidth(100),
                            null, null, null, false, Priority2.None, null, false))
                , null, false, true);
        }
    }
}
