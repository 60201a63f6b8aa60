/*
 * Edits comment categories and their subcategories. The grid lists categories trimmed down to
 * DTOs. Loading one fills the name box and the tag editor, and records the loaded subcategory ids
 * in _previousSubCategories. On create or update, OnSaveOrUpdate runs three steps against the tag
 * list: it inserts new tags, deletes subcategories that were loaded but are no longer tagged
 * (after clearing comments that point at them), and renames the remaining ones. Each step opens
 * and commits its own unit of work. Validation requires a name and rejects repeated tag values.
 */
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Properties;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class CommentCategoryForm : GridForm
    {
        /// <summary>
        /// Subcategory ids as they were when the current category was loaded; this is the baseline
        /// DeleteRemovedSubcategories compares against. It must be refilled on each load and
        /// emptied on clear, or a save would delete subcategories based on a different category's
        /// ids.
        /// </summary>
        private readonly List<int> _previousSubCategories = new List<int>();

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CommentCategoryForm"/> class.
        /// </summary>
        public CommentCategoryForm()
        {
            InitializeComponent();

            #region SETUP MASTER GRID

            // Only Id, Name and Active are selected, so grid rows never carry the subcategory
            // collection.
            Func<IQueryable<CommentCategory>, IQueryable<CommentCategoryDTO>> projection = query => query.Select(e => new CommentCategoryDTO { Id = e.Id, Name = e.Name, Active = e.Active });
            // Queried once at construction; if building the query throws, null is what gets bound.
            var categories = GetAllCommentCategory();

            this.LoadGrid<CommentCategory, CommentCategoryDTO>(query => query, editor => editor
                      .AddHeaderControls(new Control[] { txt_cateogryName })
                      .AddEventHandler(btn_Clear_Click, true)
                      .OnResultLoaded(OnValidate)
                      .OnDtoLoaded(OnAfterCreateEntity2Binder)
                      .AddRowAction(SetNonLISBindings)
                      .OnEntityChanged(OnUpdate)
                      .AddChangeHandler(OnCreate)
                      .BindControl(e => e.Name, txt_cateogryName, "", false, "", false, false)
                      .BindValue<string, LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit>(e => e.Name, txt_cateogryName, e => e.Text)
                      .OnQueryBuilt(grid => grid
                          .BindRows(categories, projection, GridDataSourceType.FeedBack)
                          .WithMultiSelect(false)
                          .ConfigureColumn<string>(e => e.Name, e => e.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells), null, null, null, false, Priority2.None, null, false)
                          .ConfigureColumn<string>(e => e.ActiveDisplay, e => e.WithCaption(Resources.HeaderText_Activity), null, null, null, false, Priority2.None, null, false)),
                      null, false, true);

            #endregion
        }

        /// <summary>
        /// Opens a unit of work from the SQL provider service and returns a query over every
        /// category. Any exception is swallowed and yields null. The unit of work is not disposed
        /// here, since the returned query is used after this method ends.
        /// </summary>
        private IQueryable<CommentCategory> GetAllCommentCategory()
        {
            try
            {
                var provider = GlobalConfiguration.Current.Services.Get<ISqlProviderService>();

                var uow = provider.Create();

                return uow.GetRepository<CommentCategory>().GetAll(false);
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion

        #region Private Members

        /// <summary>
        /// Also empties the removal baseline, so a save after clearing deletes nothing on account
        /// of the previously shown category.
        /// </summary>
        private void ClearValues()
        {
            txt_cateogryName.Clear();
            dgv_SubCategory.ResetEditor();
            _previousSubCategories.Clear();
        }

        private void btn_Clear_Click(object sender, EventArgs e)
        {
            ClearValues();
        }

        /// <summary>
        /// Both checks always run, so a missing name and duplicate subcategories are reported in
        /// the same pass.
        /// </summary>
        private void OnValidate(ValidationState validate)
        {
            if (string.IsNullOrWhiteSpace(txt_cateogryName.Text))
            {
                SetFieldError(txt_cateogryName, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                validate.HasErrors = true;
            }

            if (CheckForDuplicates())
            {
                MessageDialogs.ShowMessage(() => Resources.RepeatedSubcategoriesAlert, ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
                validate.HasErrors = true;
            }
        }

        /// <summary>
        /// Compares every pair of tag values with string equality, so "Blood" and "BLOOD" or "A "
        /// and "A" are not duplicates. For example, with values ["A","B","A"] the match at i=0, j=2
        /// returns true.
        /// </summary>
        private bool CheckForDuplicates()
        {
            var subCategories = dgv_SubCategory.TagItems.Select(x => x.Value).ToArray();

            for (var i = 0; i < subCategories.Length; i++)
            {
                var subCategory = subCategories[i];
                for (var j = i + 1; j < subCategories.Length; j++)
                {
                    if (subCategories[j] == subCategory)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        private void OnAfterCreateEntity2Binder(CommentCategory entity)
        {
            #region Setup the Premises Entries

            {
                if (entity.Name != null)
                {
                    // The name is trimmed on the way in, matching how SetNonLISBindings stores it.
                    txt_cateogryName.Text = entity.Name.Trim();
                }

                _previousSubCategories.Clear();
                // Baseline for the next save: any id listed here but missing from the tags at save
                // time is deleted.
                _previousSubCategories.AddRange(entity.Subcategories.Select(x => x.Id));
                // Existing tags carry their database ids (> 0), which is how later steps tell
                // stored subcategories from newly typed ones.
                dgv_SubCategory.TagItems = entity.Subcategories.Select(x => new LookupItem() { Id = x.Id, Value = x.Name });
            }

            #endregion
        }

        private void SetNonLISBindings(CommentCategory entity, bool editing)
        {
            entity.Name = txt_cateogryName.Text.Trim();
        }

        private void OnSaveOrUpdate(CommentCategory entity)
        {
            // Materialized once so all three steps see the same snapshot of the tags. The order
            // matters: add, then delete against the baseline, then rename.
            var subCategories = dgv_SubCategory.TagItems.ToArray();

            AddNewSubcategories(subCategories, entity);

            DeleteRemovedSubcategories(subCategories);

            ReclassifyComments(subCategories);
        }

        private void OnUpdate(CommentCategory entity)
        {
            OnSaveOrUpdate(entity);
        }

        private void OnCreate(CommentCategory entity)
        {
            OnSaveOrUpdate(entity);
        }

        private void AddNewSubcategories(IEnumerable<LookupItem> subCategories, CommentCategory entity)
        {
            using (var uow = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
            {
                // Tags with Id <= 0 have not been stored yet. Each new row is linked to the
                // category found by entity.Id in this unit of work, so entity.Id must identify a
                // stored category.
                foreach (var subCategoryValue in subCategories.Where(x => x.Id <= 0))
                {
                    var subCategory = uow.New<CommentSubCategory>();
                    uow.Insert(subCategory);

                    subCategory.Name = subCategoryValue.Value;
                    subCategory.Category = uow.GetRepository<CommentCategory>().GetById(entity.Id);
                }

                uow.Commit(true);
            }
        }

        private void ReclassifyComments(IEnumerable<LookupItem> subCategories)
        {
            using (var uow = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
            {
                // Only stored subcategories (Id > 0) can be renamed. If there are none, the method
                // returns before touching the database.
                var subCategoryValues = subCategories.Where(x => x.Id > 0).ToArray();

                if (subCategoryValues.Length == 0)
                {
                    return;
                }

                var ids = subCategoryValues.Select(x => x.Id).ToArray();

                var all = uow.GetRepository<CommentSubCategory>().GetAll(false);

                var oldSubcategories = all.Where(x => ids.Contains(x.Id)).ToList();

                foreach (var subCategoryValue in subCategoryValues)
                {
                    // Ids that were not found in the database give null and are skipped.
                    var oldSubCategory = oldSubcategories.FirstOrDefault(x => x.Id == subCategoryValue.Id);

                    if (oldSubCategory != null)
                    {
                        oldSubCategory.Name = subCategoryValue.Value;
                    }
                }

                uow.Commit(true);
            }
        }

        private void DeleteRemovedSubcategories(IEnumerable<LookupItem> subCategories)
        {
            // Example: if the baseline is [3,5,7] and the tags have ids 3, 7 and 0 (new), then ids
            // becomes [3,7] and removedIds becomes [5].
            var ids = subCategories.Where(x => x.Id > 0).Select(x => x.Id).ToArray();
            var removedIds = _previousSubCategories.Except(ids).ToArray();

            if (removedIds.Length == 0)
            {
                return;
            }

            DeleteRemovedSubcategories(removedIds);
        }

        private void DeleteRemovedSubcategories(int[] removedIds)
        {
            using (var uow = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
            {
                var all = uow.GetRepository<CommentSubCategory>().GetAll(false);

                // These rows are loaded before the comment update so they can be deleted
                // afterwards.
                var subcategories = all.Where(x => removedIds.Contains(x.Id)).ToArray();

                // RESET THE SELECTED SUBCATEGORY TO BE NULL
                uow.Update<Comment>(x => x.SubcategoryId != null && removedIds.Contains(x.SubcategoryId.Value), u => new Comment { SubcategoryId = default(int?) });

                // Deletion comes after comments referencing these ids have had SubcategoryId
                // reset, so no comment is left pointing at a removed subcategory.
                foreach (var subCategory in subcategories)
                {
                    uow.Delete(subCategory);
                }

                uow.Commit(true);
            }
        }
        #endregion
    }
}
