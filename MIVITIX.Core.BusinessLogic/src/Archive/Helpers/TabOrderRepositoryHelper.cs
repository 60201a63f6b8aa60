namespace MIVITIX.Core.BusinessLogic.Archive.Helpers
{
    using MIVITIX.Core.Domain.Data;
    using MIVITIX.Core.Domain.Data.Entities.Archive;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Class TabOrderRepositoryHelper.
    /// </summary>
    [System.Obsolete("This wont be used anymore.")]
    public static class TabOrderRepositoryHelper
    {
        /// <summary>
        /// Removes all.
        /// </summary>
        /// <param name="repository">The repository.</param>
        /// <param name="formName">Name of the form.</param>
        /// <param name="userid">The userid.</param>
        /// <param name="context">The context.</param>
        /// <returns>Always <c>true</c>.</returns>
        public static bool RemoveAll(this IRepository<TabOrder> repository, string formName, int userid, IUnitOfWork context)
        {
            // Deletes the user's own rows for the form and also the shared rows stored with UserId
            // 0, so a reset drops the default order too.
            foreach (TabOrder tab in repository.GetAll(false).Where(tabs => tabs.FormName == formName && (tabs.UserId == userid || tabs.UserId == 0)))
                repository.Delete(tab);
            // One commit after the loop, so the deletes are saved together; a form with no
            // matching rows still commits and returns true.
            context.Commit(true);
            return true;
        }

        /// <summary>
        /// Gets the parent.
        /// </summary>
        /// <param name="repository">The repository.</param>
        /// <param name="formName">Name of the form.</param>
        /// <param name="parent">The parent.</param>
        /// <param name="userid">The userid.</param>
        /// <param name="context">The context.</param>
        /// <returns>System.Int32.</returns>
        public static int GetParent(this IRepository<TabOrder> repository, string formName, TabOrder parent, int userid, IUnitOfWork context)
        {
            // Looks only at the given user's rows, not UserId 0, so a shared default parent gets
            // copied into a per-user row instead of being reused.
            TabOrder toparent = repository.GetAll(false).FirstOrDefault(p => p.ControlName == parent.ControlName && p.FormName == parent.FormName && p.UserId == userid);

            if (toparent != null)
                return toparent.Id;

            TabOrder newparent = new TabOrder
            {
                UserId = userid,
                ControlName = parent.ControlName,
                DisplayName = parent.DisplayName,
                FormName = parent.FormName,
                Position = parent.Position,
                IsNotVisible = parent.IsNotVisible
            };
            // Commits straight away because newparent.Id is only filled after saving, and callers
            // use the returned Id as TabParentId for the children.
            context.Insert(newparent);
            context.Commit(true);

            return newparent.Id;
        }

        /// <summary>
        /// Adds the childs.
        /// </summary>
        /// <param name="repository">The repository.</param>
        /// <param name="childs">The childs.</param>
        /// <param name="parent">The parent.</param>
        /// <param name="index">The running position index.</param>
        /// <param name="currentuser">The currentuser.</param>
        /// <param name="context">The context.</param>
        public static void AddChilds(this IRepository<TabOrder> repository, List<TabOrder> childs, int parent, ref int index, int currentuser, IUnitOfWork context)
        {
            foreach (TabOrder child in childs)
            {
                TabOrder sub = context.New<TabOrder>();

                // index is incremented before use and passed by ref, so positions carry on across
                // several parents; starting from 0 with three children gives 1, 2, 3 and leaves
                // index at 3.
                index = index + 1;

                sub.Position = index;
                // The parent Id is appended to keep the control name distinct per parent, e.g.
                // "Grid" under parent 12 becomes "Grid_12".
                sub.ControlName = string.Format("{0}_{1}", child.ControlName, parent);
                sub.DisplayName = child.DisplayName;
                sub.FormName = child.FormName;
                sub.IsNotVisible = child.IsNotVisible;
                sub.TabParentId = parent;
                sub.UserId = currentuser;
                context.Insert(sub);
                // Commits once per child, so a failure partway keeps the children already saved.
                context.Commit(true);
            }
        }
    }
}
