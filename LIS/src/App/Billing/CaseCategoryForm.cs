/*
 * Maintains case categories in a grid form: all categories are fetched once from a category
 * service and bound to the grid, and the selected row fills the name box and the subcategory tag
 * editor. When a record is committed, the trimmed name is copied onto the entity, validation
 * requires a name and distinct subcategory values, and the tag list is sent to a subcategory
 * service keyed by the category Id. The category service lives for the form's lifetime and is
 * released in Dispose.
 */
using LIS.Express.Controls.AdvancedTextEdit;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Services.Common.Cases;
using MIVITIX.Core.DataTransferObjects.Common.Cases.CaseCategories;
using MIVITIX.Core.DataTransferObjects.Common.Cases.CaseSubcategories;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
using MIVITIX.Core.Domain.Services.CaseCategories;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
    [Area(typeof(UserMenuItem))]
    internal partial class CaseCategoryForm : GridForm
    {
        /// <summary>
        /// Created only at runtime in the constructor, so it stays null when the designer hosts the
        /// form; Dispose releases it and clears it.
        /// </summary>
        private CaseCategoryService _caseCategoryService;

        public CaseCategoryForm()
        {
            InitializeComponent();
            // Service lookup and grid loading are skipped in the designer, leaving the grid
            // unbound there.
            if (!DesignMode)
            {
                _caseCategoryService = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>()
                                                                           .Create<CaseCategoryService>();
                InitializeTreeViewGrid();
            }
        }

        private void InitializeTreeViewGrid()
        {
            // Fetched once and captured by the OnQueryBuilt lambda below, so the grid rows come
            // from this single call.
            var dtos = _caseCategoryService.GetAllEntities();

            LoadGrid<CaseCategory, CaseCategoryDTO>(
                query => query,
                (editor) =>
                {
                    // Wires the editor cycle: a loaded entity fills the controls, the row action
                    // copies the name back, validation runs on the result, and subcategories are
                    // saved through both the entity-changed and change hooks.
                    editor.OnDtoLoaded(RefreshSubcategories)
                          .AddRowAction(EditCategory)
                          .AddEventHandler(ClearEditor, true)
                          .OnResultLoaded(ValidateCategory)
                          .OnEntityChanged(SaveSubcategories)
                          .AddChangeHandler(SaveSubcategories)
                          .BindValue(category => category.Name, txtName, textEdit => textEdit.Text)
                          .OnQueryBuilt((grid) =>
                          {
                              grid.BindRows(dtos, DAOCaseCategory.Projection(), GridDataSourceType.FeedBack)
                                  .WithMultiSelect(true)
                                  .ConfigureColumn(dto => dto.Name, null, null, null, null, false, Priority2.None, null, false)
                                  .ConfigureColumn(dto => dto.StatusFormatted,
                                                   column => column.WithCaption(ResourceStrings.GetString2(13842))
                                                                   .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet)
                                                                   .WithWidth(100),
                                                   null, null, null, false, Priority2.None, null, false);
                          });
                },
                null,
                false,
                true);
        }

        private void RefreshSubcategories(CaseCategory newCaseCategory)
        {
            txtName.Text = newCaseCategory.Name;

            // Each subcategory keeps its Id in the LookupItem, so SaveSubcategories can map
            // existing items back to DTOs with the same Id.
            List<LookupItem> subcategories = new List<LookupItem>();
            foreach (CaseSubCategory subcategory in newCaseCategory.Subcategories)
            {
                subcategories.Add(new LookupItem(){Id = subcategory.Id, Value = subcategory.Name});
            }

            _subcategoriesEditor.TagItems = subcategories;
        }

        private void EditCategory(CaseCategory newCaseCategory, bool editing)
        {
            // Trimming keeps leading and trailing spaces off the stored name; upper-casing already
            // comes from the text box's CharacterCasing.
            newCaseCategory.Name = txtName.Text.Trim();
        }

        private void ClearEditor(object sender, EventArgs e)
        {
            txtName.Clear();
            // Resetting the tag editor as well keeps one category's subcategories from carrying
            // over into the next record.
            _subcategoriesEditor.ResetEditor();
        }

        private void ValidateCategory(ValidationState state)
        {
            // Both checks always run, so a missing name and duplicated subcategories are reported
            // together; HasErrors is only ever set to true here.
            if (string.IsNullOrEmpty(txtName.Text))
            {
                SetFieldError(txtName, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                state.HasErrors = true;
            }

            if (_hayRepetidos())
            {
                MessageDialogs.ShowMessage(() => Resources.RepeatedSubcategoriesAlert, ReviewStage.Submitted, MessageBoxButtons.OK, "", this, new object[0]);
                state.HasErrors = true;
            }
        }

        private void SaveSubcategories(CaseCategory category)
        {
            // The full current tag list is rebuilt and handed over with the category Id on every
            // save.
            List<CaseSubcategoryDTO> subcategories = _subcategoriesEditor.TagItems.Select(item => new CaseSubcategoryDTO
                                                                                  {
                                                                                      Id   = item.Id,
                                                                                      Name = item.Value
                                                                                  })
                                                                                  .ToList();

            // A separate subcategory service is created per save and disposed by the using block.
            using (CaseSubcategoryService subcategoryService = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<CaseSubcategoryService>())
            {
                subcategoryService.RefreshCategories(category.Id, subcategories);
            }
        }

        private bool _hayRepetidos()
        {
            // Compares each value only with the ones after it using exact string equality, so "A"
            // and "a" differ. For ["X","Y","X"], i=0 matches j=2 and returns true; zero or one tag
            // returns false.
            string[] subcategorias = _subcategoriesEditor.TagItems.Select(r => r.Value).ToArray();
            for (int i = 0; i < subcategorias.Length; i++)
            {
                var sub = subcategorias[i];
                for (int j = i + 1; j < subcategorias.Length; j++)
                {
                    if (subcategorias[j] == sub)
                        return true;
                }
            }

            return false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }

            // Released whatever the disposing flag is; the null-conditional covers the designer
            // case where the service was never created.
            _caseCategoryService?.Dispose();
            _caseCategoryService = null;

            base.Dispose(disposing);
        }
    }
}
