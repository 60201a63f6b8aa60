using System;
using System.ComponentModel;

namespace App.Billing
{
	partial class EditorState2
	{
		private bool m_bRefreshAllRows;
		private bool m_bLoaded;

		/// <summary>
		/// When true, a search reset keeps the values already entered (check boxes, ratings and the
		/// selection) and only refreshes the rows; when false (the default) the reset clears them.
		/// The editor sets it false for a single selection that has filters.
		/// </summary>
		[Browsable(false)]
		[DefaultValue(false)]
		public bool RefreshAllRows
		{
			get { return m_bRefreshAllRows; }
			set { m_bRefreshAllRows = value; }
		}

		/// <summary>
		/// Whether the editor's data has finished loading. Setting it to a new value re-applies the
		/// button layout of the current mode.
		/// </summary>
		[Browsable(false)]
		public bool IsLoaded
		{
			get { return m_bLoaded; }
			set { SetLoaded(value); }
		}

		/// <summary>
		/// Records that the editor's data (view model) has loaded or been unloaded.
		/// </summary>
		public void SetLoaded(bool loaded)
		{
			if (m_bLoaded == loaded)
			{
				return;
			}
			m_bLoaded = loaded;
			ApplyModeLayout();
		}

		/// <summary>
		/// Event-handler form: re-applies the button layout of the current mode (for instance
		/// after the user's permissions changed), raising ModeChanged with that mode.
		/// </summary>
		public void Reload(object sender, EventArgs e)
		{
			ApplyModeLayout();
		}

		/// <summary>
		/// True while the focus is on the partial (cancel) or reset button: leaving a field to
		/// press one of them must not run the field validation.
		/// </summary>
		[Browsable(false)]
		public bool SkipValidation
		{
			get { return IsButtonFocused; }
		}

		/// <summary>
		/// Tells the ModeChanged subscribers that the editor state changed even when the mode
		/// itself did not (the Permissions setter ignores an unchanged value).
		/// </summary>
		public void OnOrderStateChanged()
		{
			OnActivationModeChanged(m_eActivationMode);
		}

		/// <summary>
		/// Sets the buttons for the current mode; each SetUI* method records the mode again and
		/// raises ModeChanged. Delete re-applies the busy layout without starting a new partial
		/// search.
		/// </summary>
		private void ApplyModeLayout()
		{
			switch (m_eActivationMode)
			{
				case CommentPermissions.Read:
					SetUISearchReady();
					break;
				case CommentPermissions.Write:
					SetUISearchPartialReady();
					break;
				case CommentPermissions.Delete:
					SetUISearchSearchBusy();
					break;
				case CommentPermissions.Export:
					SetUISearchSearchError();
					break;
				case CommentPermissions.Print:
					SetUISearchSearchComplete();
					break;
				case CommentPermissions.Approve:
					SetUISearchResultsReady();
					break;
				default:
					OnActivationModeChanged(m_eActivationMode);
					break;
			}
		}
	}
}
