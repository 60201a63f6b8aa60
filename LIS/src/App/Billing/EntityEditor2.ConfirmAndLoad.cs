/*
 * Asks the user through a message dialog whether to open matching entities, and on Yes computes
 * the matching ids on a worker thread. It then builds an edit form from those ids and shows it
 * modally behind a splash screen. The method returns true only when the user cancels. An
 * event-args type carrying a required integer id is also defined here.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using LIS.Properties;
namespace App.Billing
{
    internal partial class EntityEditor2<TEntity, TModel, TListItem> : IBillingPanel, System.IDisposable where TEntity : MIVITIX.Core.DataTransferObjects.LISDTO where TModel : MIVITIX.Core.DataTransferObjects.LISDTO, new() where TListItem : MIVITIX.Core.DataTransferObjects.LISDTO
    {
        private async Task<bool> ConfirmAndLoadAsync(Expression<Func<TEntity, bool>> predicate, bool includeInactive, string searchText)
        {
            FilterClosure closure = new FilterClosure();
            closure.Owner = this;
            closure.Predicate = predicate;
            bool dontAskAgain = true;
            DialogResult result;
            // Without inactive items the dialog offers only Yes and No; with them, Cancel is added
            // and the button labels move one argument position.
            if (!includeInactive)
            {
                result = MessageDialogs.ShowMessage(searchText, default(Point?), ref dontAskAgain, ReviewStage.Approved, MessageBoxButtons.YesNo, (Resources.LISCaption + ResourceStrings.GetString2(6227)) + Resources.CaptionAlert, context, null, null, "", "", ResourceStrings.GetString2(308173), ResourceStrings.GetString2(98680), SwitchState.Off, Array.Empty<object>());
            }
            else
            {
                result = MessageDialogs.ShowMessage(searchText, default(Point?), ref dontAskAgain, ReviewStage.Approved, MessageBoxButtons.YesNoCancel, (Resources.LISCaption + ResourceStrings.GetString2(6227)) + Resources.CaptionAlert, context, null, null, "", ResourceStrings.GetString2(308173), ResourceStrings.GetString2(98680), ResourceStrings.GetString2(137237), SwitchState.Off, Array.Empty<object>());
            }

            // Only Yes goes on to load; No and any unexpected result return false, and Cancel
            // returns true.
            switch (result)
            {
                case DialogResult.Cancel:
                    return true;
                case DialogResult.No:
                    return false;
                case DialogResult.Yes:
                    break;
                default:
                    return false;
            }

            // Matching ids are computed on a thread-pool thread so the dialog's UI thread is not
            // blocked.
            List<int> ids = await Task.Run<List<int>>(new Func<List<int>>(closure.GetMatchingIds));
            // A loadItems delegate, when set, replaces the closure's default form builder.
            Func<List<int>, Task<EntityEditForm>> loader = loadItems;
            if (loader == null)
            {
                loader = new Func<List<int>, Task<EntityEditForm>>(closure.CreateEditFormAsync);
            }

            SplashHelper.ShowSplashForm(context, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(308182), false, false, ParentFormState.Locked);
            using (EntityEditForm form = await loader.Invoke(ids))
            {
                // A single id opens directly on its page; zero or several ids are applied as a
                // filter instead.
                if (ids.Count == 1)
                {
                    form.DialogHost.SelectPage(ids.First());
                }
                else
                {
                    form.DialogHost.ApplyFilter(ids);
                }

                // The splash closes after the form is prepared and before it is shown.
                SplashHelper.CloseSplash(false);
                WinFormsHelpers.ShowDialogTracked(form, context);
            }

            return false;
        }
    }

    /// <summary>
    /// The constructor rejects null, so Entity always has a value even though its type is nullable.
    /// </summary>
    internal class EntityEventArgs : System.EventArgs
    {
        private readonly int? entity;
        public EntityEventArgs(int? entity)
        {
            if (!entity.HasValue)
            {
                throw new System.ArgumentNullException();
            }

            this.entity = entity.Value;
        }

        public int? Entity
        {
            get
            {
                return this.entity;
            }
        }
    }
}
