/*
 * Loads units of measure into the unit selector, and keeps the comments bar for the selected
 * record in step with the form's activation. On activation, the comment text is fetched on a
 * worker thread and then shown in the bar. On deactivation, the bar's selection key is saved
 * through a CommentUpdater behind a locking splash form.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.DataTransferObjects.Common;

namespace App.Billing
{
	internal partial class QCControlEditor : GridForm
	{
		private async Task LoadUnitsAsync()
		{
			var unitState = new UnitOfMeasureState();
			unitState.Owner = this;
			// The query runs on a thread-pool thread, and the await resumes on the UI thread
			// before the selector is touched.
			unitState.Units = await Task.Run<IQueryable<UnitOfMeasureDTO>>(unitState.GetUnits);
			measuringUnitSelector
				.SetFormType(typeof(UnitOfMeasureForm))
				.BindList<UnitOfMeasureDTO>(unitState.AddUnitColumns);
			measuringUnitSelector.Delete();
			await measuringUnitSelector.LoadAsync();
		}

		private async void QCControlEditor_Activated(
			object sender,
			EventArgs e
		)
		{
			// With no record selected, the comments bar is left as it was.
			if (SelectedId.HasValue)
			{
				string text = await Task.Run<string>(GetCommentText);
				commentsBar.Refresh();
				commentsBar.AddComment(text);
				commentsBar.RefreshBadge();
			}
		}

		private async void QCControlEditor_Deactivated(
			object sender,
			EventArgs e
		)
		{
			var updater = new CommentUpdater();
			updater.Owner = this;
			// With no record selected, nothing is saved and no splash is shown.
			if (SelectedId.HasValue)
			{
				SplashHelper.ShowSplashForm(
					this,
					true,
					true,
					ResourceStrings.GetString2(14725),
					LIS.Properties.Resources.SavingChanges,
					false,
					true,
					ParentFormState.Locked
				);
				updater.Comments = commentsBar.GetSelectionKey();
				await Task.Run(updater.SaveComments);
				// The splash closes only after the awaited save has finished.
				SplashHelper.CloseSplash(true);
			}
		}
	}
}
